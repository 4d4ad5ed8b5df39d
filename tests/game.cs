using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player as a fresh run of the game would, and plays it through the player's commands.
public class game {
	StringWriter output = new StringWriter();

	public game() {
		Console.SetOut(output);
		working.level = 0;
		working.bonustime = 0;
		working.timefortimerr = 180;
		working.diffi = 0;
		working.kudaposle = "0";
		player.start(null);
	}

	protected string run(params string[] commands) {
		int from = output.GetStringBuilder().Length;
		foreach (var c in commands) player.command(c);
		return output.ToString().Substring(from);
	}

	protected string[] look() => run("look").Split('\n', StringSplitOptions.RemoveEmptyEntries);

	// The look line of a visible object, or null.
	protected string line(string name) => look().FirstOrDefault(l => l.StartsWith(name + " ("));

	protected string text(string name) => line(name).Split('"')[1];

	// Picture texture of each panel, found by the face that stands at its place.
	protected Dictionary<string, string> pictures() {
		var lines = look();
		var faces = lines.Where(l => l.StartsWith("panelwithpicture(Clone)")).ToDictionary(l => place(l), l => l.Split('[')[1].Split(',', ']')[0]);
		return lines.Where(l => char.IsDigit(l[0])).ToDictionary(l => l.Split(' ')[0], l => faces[place(l)]);
	}

	static string place(string l) => string.Join(",", l.Split('(').Last().Split(',').Take(2));

	// From the menu with the tutorial seen, into the first round of a game, past the tip and intro.
	protected string begin(string button) {
		PlayerPrefs.SetInt("ujeobuchen", 1);
		var shown = run("click novayabut", "click " + button);
		if (line("najatpodzkaska") != null) shown += run("click najatpodzkaska");
		return shown + run("wait 3");
	}

	// Finds the pairs of the round, all of them or the first few, one pair after the other.
	protected void clear(int pairs = int.MaxValue) {
		foreach (var pair in pictures().GroupBy(p => p.Value).Take(pairs)) run(pair.Select(p => "click " + p.Key).ToArray());
	}
}
