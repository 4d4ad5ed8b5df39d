/*
 * Plays the numbers game, scene 1, through the player's commands and checks it by what look prints
 * and what the player writes. The timer helper turns the two timer texts into seconds, so a case
 * can compare the time before and after a miss, a match, a pause or the menu. Other cases cover
 * losing on time, difficulty rising at round seven, the panel backs and the sound setting kept in
 * a prefs file.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class numberstests : game {
	/// <summary>
	/// The minutes text carries a trailing colon, as "01:", and a blank minutes text is padded to
	/// 0. Example: "02:" and "15" give 2 * 60 + 15 = 135.
	/// </summary>
	int timer() => int.Parse(text("minutefortimer").Trim().TrimEnd(':').PadLeft(1, '0')) * 60 + int.Parse(text("timefortimer"));

	[Fact]
	public void a_round_miss_match_and_the_next_round() {
		PlayerPrefs.SetInt("ujeobuchen", 1);
		Assert.Contains("scene 1", run("click novayabut", "click numberss"));
		// The tip shows on round 0 half the time.
		while (run("wait 0.02") != null && line("najatpodzkaska") == null) Engine.load("1");
		run("wait 1");
		Assert.Null(line("1"));
		run("click najatpodzkaska");
		Assert.Null(line("allpodskazka"));
		run("wait 3");

		var faces = pictures();
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, faces.Keys.OrderBy(k => k));
		Assert.All(faces.GroupBy(p => p.Value), pair => Assert.Equal(2, pair.Count()));
		// a is panel 1, b is any panel with another picture, and c is the other panel with a's
		// picture.
		string a = "1", b = faces.First(p => p.Value != faces[a]).Key, c = faces.First(p => p.Value == faces[a] && p.Key != a).Key;

		int before = timer();
		Assert.Contains("sound click", run("click " + a, "wait 0.6"));
		Assert.Contains(" turn 180 ", line(a));
		Assert.DoesNotContain("sound", run("click " + a, "wait 0.1"));
		run("click " + b, "wait 0.02");
		// A miss takes 2 seconds off, and the range leaves room for one more second ticking away
		// during the frames run.
		Assert.InRange(timer(), before - 3, before - 2);
		Assert.Contains("\"-2 sec\"", string.Join("\n", look()));
		run("wait 2");
		Assert.DoesNotContain(" turn ", line(a));
		Assert.DoesNotContain(" turn ", line(b));

		before = timer();
		run("click " + a, "click " + c, "wait 0.02");
		// A match adds 2 seconds, less at most one second that ticks away.
		Assert.InRange(timer(), before + 1, before + 2);
		Assert.Contains("\"+2 sec\"", string.Join("\n", look()));
		Assert.Equal(c + " is not on the screen\n", run("click " + c));
		Assert.DoesNotContain("sound click", run("click off", "wait 0.1"));
		run("wait 2.5");
		Assert.Null(line(a));
		Assert.Equal(2, look().Count(l => l.Contains("greenoktex")));

		clear();
		run("wait 0.1");
		// The bonus text reads "bonus + N"; its third word, N, is the number of seconds added to
		// the next round's time.
		var bonus = look().Single(l => l.Contains("\"bonus + ")).Split('"')[1];
		Assert.Contains("scene 1", run("wait 2"));
		Assert.Equal(1, working.level);
		run("wait 3");
		Assert.Equal(12, pictures().Count);
		Assert.Matches("^0[1-9]:$", text("minutefortimer"));
		Assert.Matches("^[0-5][0-9]$", text("timefortimer"));
		// The new round's timer starts at 40 seconds plus that bonus, less up to 2 seconds already
		// run.
		Assert.InRange(timer(), 40 + int.Parse(bonus.Split(' ')[2]) - 2, 40 + int.Parse(bonus.Split(' ')[2]));
	}

	[Fact]
	public void time_out_loses_and_round_seven_raises_the_difficulty_or_wins() {
		begin("numberss");
		// After 30 seconds of play (the 3 seconds in begin plus 27), the seconds show a single
		// digit in red, and 10 more seconds lose the round.
		run("wait 27");
		Assert.Matches("^[0-9]$", text("timefortimer"));
		Assert.Equal(Color.red, GameObject.Find("timefortimer").GetComponent<TextMesh>().color);
		run("wait 10");
		Assert.NotNull(line("najatulose"));
		Assert.Null(line("1"));
		Assert.Contains("scene menu", run("click najatulose", "wait 0.1"));
		Assert.Equal(0, working.level);

		// Round 7 at difficulty 1 has 42 panels, and clearing it saves difficulty 2 and starts
		// again at round 0.
		working.level = 7;
		PlayerPrefs.SetInt("diffilvl1", 1);
		begin("numberss");
		Assert.Equal(42, pictures().Count);
		clear();
		Assert.Contains("scene 1", run("wait 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("diffilvl1", 0));
		Assert.Equal(0, working.level);
		run("wait 0.1");
		Assert.Equal("difficulty: medium", text("textfordiffi"));

		Engine.load("menu");
		working.level = 7;
		PlayerPrefs.SetInt("diffilvl1", 3);
		begin("numberss");
		clear();
		// At difficulty 3, clearing round 7 loads no scene and shows the win screen instead.
		Assert.DoesNotContain("scene", run("wait 3"));
		Assert.NotNull(line("najatuwin"));
		Assert.Null(line("here"));
		Assert.Contains("scene menu", run("click najatuwin"));
		Assert.Equal(0, working.level);
		Assert.Equal(3, PlayerPrefs.GetInt("diffilvl1", 0));
	}

	[Fact]
	public void menu_sound_and_pause_buttons() {
		begin("numberss");
		run("click menubut");
		Assert.NotNull(line("menu_prodoljit"));
		int stopped = timer();
		run("wait 2");
		Assert.Equal(stopped, timer());
		run("click menu_prodoljit", "wait 2");
		Assert.Null(line("menu_prodoljit"));
		Assert.True(timer() < stopped);

		run("click soundbut");
		Assert.EndsWith("[soundoff]", line("soundbut"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundison", 1));
		Assert.DoesNotContain("sound", run("click 1", "click 2", "wait 2"));
		run("click soundbut");
		Assert.EndsWith("[soundonn]", line("soundbut"));
		Assert.Contains("sound click", run("click 3", "wait 0.1"));

		run("click playbut");
		Assert.EndsWith("[playoff]", line("playbut"));
		Assert.EndsWith("[pauseforscr]", line("pauseandplayscreen"));
		stopped = timer();
		// While the game is paused, panel clicks and the menu button do nothing and the timer
		// stands still.
		run("click 4", "click menubut", "wait 2");
		Assert.Equal(stopped, timer());
		Assert.DoesNotContain(" turn ", line("4"));
		Assert.Null(line("menu_prodoljit"));
		run("click playbut", "wait 2");
		Assert.EndsWith("[playonn]", line("playbut"));
		Assert.Null(line("pauseandplayscreen"));
		Assert.True(timer() < stopped);

		Assert.Contains("scene menu", run("click menubut", "click menu_vmenu"));
		Assert.Equal(1, Time.timeScale);
		begin("numberss");
		Assert.EndsWith("quit\n", run("click menubut", "click menu_exit"));
	}

	[Fact]
	public void the_backs_show_one_of_the_twelve_textures() {
		string back() => Assert.Single(look().Where(l => char.IsDigit(l[0])).Select(l => l.Split('[')[1]).Distinct());
		begin("numberss");
		var first = back();
		Assert.Matches(@"^backfacee([0-9]|1[01])\]$", first);
		clear();
		run("wait 5");
		Assert.Equal(1, working.level);
		Assert.Equal(first, back());
	}

	[Fact]
	public void the_shine_skips_found_pairs() {
		begin("numberss");
		clear(2);
		// After two pairs are found and 15 seconds pass, only the two unfound panels of round 0's
		// six remain on screen.
		run("wait 15");
		Assert.Equal(2, look().Count(l => char.IsDigit(l[0])));
	}

	[Fact]
	public void the_sound_setting_outlasts_a_restart() {
		// A real prefs file, reopened by the second start, carries the sound-off choice into the
		// next run.
		var prefs = System.IO.Path.GetTempFileName();
		player.start(prefs);
		begin("numberss");
		run("click soundbut");
		player.start(prefs);
		begin("numberss");
		Assert.EndsWith("[soundoff]", line("soundbut"));
		Assert.DoesNotContain("sound", run("click 1", "wait 0.1"));
		System.IO.File.Delete(prefs);
	}
}
