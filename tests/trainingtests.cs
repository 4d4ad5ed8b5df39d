/*
 * Plays the tutorial that a first new game opens. At its end the continue button leads into scene
 * 1, while the tutorial opened again from obuchbut leads back to the menu.
 */
using UnityEngine;
using Xunit;

public class trainingtests : game {
	// Plays the tutorial until its continue button shows; returns all that was seen on the way.
	string tutorial() {
		string seen = "";
		for (int i = 0; i < 200 && line("prodobut") == null; i++) {
			Assert.Equal("prodobut is not on the screen\n", run("click prodobut"));
			seen += run("wait 0.5", "look");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("ujeobuchen", 0));
		return seen;
	}

	[Fact]
	public void first_play_goes_through_the_tutorial() {
		run("click novayabut");
		Assert.Contains("scene training", run("click numberss"));
		var seen = tutorial();
		foreach (var shown in new[] { "podskazka1", "strelka1", "podskazka6", "choise1", "choise4", "\"-2 sec\"", "\"+2 sec\"", "sound negativ", "sound positiv" }) Assert.Contains(shown, seen);
		// The bonus shown in the tutorial is the value left in its timer text.
		Assert.Matches("\"bonus \\+" + text("timer") + "sec\"", seen);
		Assert.Contains("scene 1", run("click prodobut"));

		Engine.load("menu");
		run("click novayabut");
		Assert.Contains("scene training", run("click obuchbut"));
		tutorial();
		Assert.Contains("scene menu", run("click prodobut"));
	}
}
