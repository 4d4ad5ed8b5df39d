/*
 * Plays the pictures game, scene 2, whose difficulty is saved under diffilvl2. A medium round
 * shows six panels with temppicture textures and leads on to round 1, and clearing round 7 on easy
 * raises diffilvl2 to 2 while diffilvl1 stays 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class picturestests : game {
	[Fact]
	public void a_medium_round_shows_pool_pictures() {
		PlayerPrefs.SetInt("diffilvl2", 2);
		Assert.Contains("scene 2", begin("picturess"));
		Assert.Equal("difficulty: medium", text("textfordiffi"));
		var faces = pictures();
		Assert.Equal(6, faces.Count);
		Assert.All(faces.Values, f => Assert.StartsWith("temppicture", f));
		clear(1);
		run("wait 0.1");
		Assert.DoesNotContain("sound click", run("click off", "wait 0.1"));
		clear();
		Assert.Contains("scene 2", run("wait 2"));
		Assert.Equal(1, working.level);
	}

	[Fact]
	public void round_seven_on_easy_saves_its_own_difficulty() {
		working.level = 7;
		begin("picturess");
		clear();
		Assert.Contains("scene 2", run("wait 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("diffilvl2", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("diffilvl1", 0));
	}
}
