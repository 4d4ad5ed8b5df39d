// Stand-in for the Unity engine: frames, scene loading, coroutines, input, time and the saved prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// What the player drives: the scene builders it registers, the frames and the clicks.
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<routine> routines = new List<routine>();
		static string next;
		static double clock;
		static long frames;

		class routine {
			public IEnumerator steps;
			public double until;
			public long frame;
		}

		public static void load(string name) {
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			next = null;
			Console.WriteLine("scene " + name);
			scenes[name]();
			start();
		}

		internal static void loadnext(string name) { next = name; }

		public static void frame() {
			frames++;
			// Each frame counts as a fixed sixtieth of a second scaled by timeScale, where Unity
			// measures the real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			start();
			foreach (var b in behaviours.ToList()) {
				if (b.gameObject.visible) call(b, "Update");
			}
			foreach (var r in routines.ToList()) {
				if (r.frame < frames && clock >= r.until - 1e-9) {
					routines.Remove(r);
					resume(r.steps);
				}
			}
			Input.down = false;
			if (next != null) load(next);
		}

		static void start() {
			foreach (var b in behaviours.ToList()) {
				if (!b.started && b.gameObject.visible) {
					b.started = true;
					call(b, "Start");
				}
			}
		}

		// Puts the mouse on the object and holds the button down for one frame.
		public static void click(GameObject g) {
			Input.mousePosition = g.transform.position;
			Input.down = true;
			frame();
		}

		internal static void resume(IEnumerator steps) {
			if (!steps.MoveNext()) return;
			var wait = steps.Current as WaitForSeconds;
			routines.Add(new routine { steps = steps, until = clock + (wait == null ? 0 : wait.seconds), frame = frames });
		}

		static void call(MonoBehaviour b, string method) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) ((Action)Delegate.CreateDelegate(typeof(Action), b, m))();
		}
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.loadnext(name); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
	}

	public static class Screen {
		public static int width, height;

		/// <summary>
		/// The fullscreen flag is ignored here, while Unity switches the window mode with it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	// Kept in a key=value file when the player names one, else in memory only.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static void open(string path) {
			file = path;
			values = new Dictionary<string, int>();
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('='))) {
				values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			}
		}

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;

		/// <summary>
		/// Every SetInt rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) {
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf {
		public static float Round(float f) => (float)Math.Round(f);
	}
}
