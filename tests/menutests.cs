/*
 * Clicks through the main menu: the authors page and its back button, which reloads the menu; new
 * game, whose tutorial button shows only once ujeobuchen is 1; and exit, which ends the run.
 */
using UnityEngine;
using Xunit;

public class menutests : game {
	[Fact]
	public void authors_new_game_and_exit() {
		run("click avtoribut");
		Assert.NotNull(line("nazadavtors"));
		Assert.Null(line("avtoribut"));
		Assert.Equal("scene menu\n", run("click nazadavtors"));

		Assert.Null(line("numberss"));
		run("click novayabut");
		Assert.NotNull(line("numberss"));
		Assert.NotNull(line("picturess"));
		Assert.Null(line("obuchbut"));
		Assert.Null(line("novayabut"));
		Assert.Equal("vihodbut is not on the screen\n", run("click vihodbut"));

		PlayerPrefs.SetInt("ujeobuchen", 1);
		Engine.load("menu");
		run("click novayabut");
		Assert.NotNull(line("obuchbut"));
		Engine.load("menu");
		Assert.Equal("quit\n", run("click vihodbut"));
	}
}
