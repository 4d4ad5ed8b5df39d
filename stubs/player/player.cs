// Stands in for the Unity player and the game's scenes: it registers a builder for each scene that
// wires in code what the scene file would hold, loads "menu", and reads click, wait and look
// commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class player {
	static void Main(string[] args) {
		start(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) command(line);
	}

	public static void start(string prefs) {
		PlayerPrefs.open(prefs);
		assets.Clear();
		Engine.quit = false;
		Engine.scenes["menu"] = menuscene;
		Engine.scenes["training"] = trainingscene;
		Engine.scenes["1"] = levelscene<level1>;
		Engine.scenes["2"] = levelscene<level2>;
		Engine.load("menu");
	}

	public static void command(string line) {
		var words = line.Trim().Split(' ', 2);
		switch (words[0]) {
		case "click":
			var g = GameObject.Find(words[1]);
			if (g == null) Console.WriteLine(words[1] + " is not on the screen");
			else Engine.click(g);
			break;
		case "wait":
			// A second of waiting is always 60 frames here, while the Unity player's frame rate
			// varies.
			for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--) Engine.frame();
			break;
		case "look":
			foreach (var o in Engine.objects.Where(o => o.visible)) Console.WriteLine(look(o));
			break;
		}
		if (Engine.quit) Console.WriteLine("quit");
	}

	static string look(GameObject g) {
		var p = g.transform.position;
		var s = g.name + " (" + number(p.x) + ", " + number(p.y) + ", " + number(p.z) + ")";
		float turn = (g.transform.eulerAngles.y % 360 + 360) % 360;
		if (Math.Round(turn, 3) % 360 != 0) s += " turn " + number(turn);
		var text = g.GetComponent<TextMesh>();
		if (text != null) s += " \"" + text.text.Replace("\n", " ") + "\"";
		var r = g.GetComponent<MeshRenderer>();
		var textures = r == null || !r.enabled ? new string[0] : r.materials.Where(m => m.mainTexture != null).Select(m => m.mainTexture.name).ToArray();
		if (textures.Length > 0) s += " [" + string.Join(", ", textures) + "]";
		return s;
	}

	static string number(float f) => (Math.Round(f, 3) + 0.0).ToString(CultureInfo.InvariantCulture);

	// One object holding the script, and each public field filled by its type and named after it.
	static T scene<T>() where T : MonoBehaviour {
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			var n = f.Name;
			var t = f.FieldType;
			if (t == typeof(GameObject)) {
				f.SetValue(script, thing(n, parts(n)).gameObject);
			} else if (n != "textss" && !n.StartsWith("choisem") && (t == typeof(TextMesh) || t == typeof(MeshRenderer) || t == typeof(AudioSource))) {
				f.SetValue(script, thing(n, t));
			} else if (t == typeof(Material) || t == typeof(Texture) || t == typeof(AudioClip)) {
				f.SetValue(script, asset(t, n));
			} else if (t == typeof(Texture[])) {
				var slots = (Texture[])f.GetValue(script);
				for (int i = 0; i < slots.Length; i++) slots[i] = (Texture)asset(typeof(Texture), n + i);
			}
		}
		return script;
	}

	// Made once per run and handed to every later load, as Unity keeps assets across scenes.
	static Dictionary<(Type, string), UnityEngine.Object> assets = new Dictionary<(Type, string), UnityEngine.Object>();

	static UnityEngine.Object asset(Type type, string name) {
		if (!assets.TryGetValue((type, name), out var o)) {
			// Assets here are empty objects that carry only a name, unlike Unity's, which hold the
			// loaded image or sound.
			assets[(type, name)] = o = (UnityEngine.Object)Activator.CreateInstance(type);
			o.name = name;
		}
		return o;
	}

	static Type[] parts(string name) {
		if (name.StartsWith("camera")) return new[] { typeof(Camera) };
		if (name == "texts") return new[] { typeof(TextMesh) };
		if (name == "panelwithpicture") return new[] { typeof(MeshRenderer) };
		return new[] { typeof(Collider), typeof(MeshRenderer) };
	}

	// A new object one unit or more from the others, clear of the panel grid; returns its last part.
	static Component thing(string name, params Type[] parts) {
		int k = Engine.objects.Count;
		var g = new GameObject(name);
		g.transform.position = new Vector3(5 + k % 10, 4 - k / 10, 0);
		Component last = null;
		foreach (var part in parts) last = g.AddComponent(part);
		return last;
	}

	static void camera(GameObject g) { g.transform.position = new Vector3(0, 0, -9); }

	static void under(GameObject parent, params GameObject[] children) {
		foreach (var c in children) c.transform.parent = parent.transform;
	}

	static void menuscene() {
		var s = scene<mainmenu>();
		camera(s.cameram);
		under(s.allmenus, s.novayabut, s.avtoribut, s.vihodbut);
		under(s.objects, s.numberss, s.picturess, s.obuchbut);
		under(s.avtors, s.nazadavtors);
		s.objects.SetActive(false);
		s.obuchbut.SetActive(false);
	}

	static void trainingscene() {
		var s = scene<training>();
		camera(new GameObject("camera").AddComponent<Camera>().gameObject);
		s.textss = s.texts.GetComponent<TextMesh>();
		s.choisem1 = s.choise1.GetComponent<MeshRenderer>();
		s.choisem2 = s.choise2.GetComponent<MeshRenderer>();
		s.choisem3 = s.choise3.GetComponent<MeshRenderer>();
		s.choisem4 = s.choise4.GetComponent<MeshRenderer>();
		foreach (var g in new[] { s.prodobut, s.podskazka1, s.podskazka2, s.podskazka3, s.podskazka4, s.podskazka5, s.podskazka6,
			s.strelka1, s.strelka2, s.strelka3, s.choise1, s.choise2, s.choise3, s.choise4 }) g.SetActive(false);
		Engine.objects.Remove(s.texts);
	}

	// Scenes "1" and "2": the same objects, each with its own round script.
	static void levelscene<T>() where T : MonoBehaviour {
		dynamic s = scene<T>();
		var back = scene<backface>();
		GameObject panel = s.panel, face = s.panelwithpicture, texts = s.texts, cyl = s.cyl;
		camera(s.camerav);
		s.textss = texts.GetComponent<TextMesh>();
		panel.GetComponent<MeshRenderer>().materials = new[] { back.backfacemat, (Material)asset(typeof(Material), "shine") };
		face.GetComponent<MeshRenderer>().materials = new Material[] { s.panelwithpictmat, s.greenokmat };
		s.soundbut.GetComponent<MeshRenderer>().materials = new Material[] { s.soundbutmat };
		s.playbut.GetComponent<MeshRenderer>().materials = new Material[] { s.playbutmat };
		s.pauseandplayscreen.GetComponent<MeshRenderer>().materials = new Material[] { s.pauseandplaymat };
		under(s.allpodskazka, s.najatpodzkaska, s.textdlyapodskazki.gameObject);
		under(s.allulose, s.najatulose);
		under(s.alluouwin, s.najatuwin);
		under(s.allmenus, s.menu_prodoljit, s.menu_vmenu, s.menu_exit);
		foreach (var template in new[] { panel, face, texts, cyl }) Engine.objects.Remove(template);
	}
}
