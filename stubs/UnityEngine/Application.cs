/*
 * Stands in for Unity 4's engine: levels, saved values, resources, sound and 2D physics, with only
 * the members that the game's scripts call. Sounds, opened URLs and quitting are printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; set; }
		// host: the level to load at the end of the frame, and whether the game has quit
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}

		public static void Quit() {
			MonoBehaviour.print("quit");
			quit = true;
		}

		public static void OpenURL(string url) {
			MonoBehaviour.print("url " + url);
		}
	}

	public static class PlayerPrefs {
		// host: the file the values are kept in, or null to keep them in memory only
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		// host: keeps the values in that file from now on, starting with what it holds
		public static void Open(string path) {
			file = path;
			values.Clear();
			if(path != null && File.Exists(path)) {
				foreach(string line in File.ReadAllLines(path)) {
					string[] pair = line.Split('\t', 2);
					values[pair[0]] = pair[1];
				}
			}
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
		}

		public static string GetString(string key) {
			return values.ContainsKey(key) ? values[key] : string.Empty;
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value) {
			if(values.ContainsKey(key) && values[key] == value) return;
			values[key] = value;
			if(file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources {
		// host: the folder that the paths start from
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) {
			string name = Path.GetFileName(path);
			if(File.Exists(Path.Combine(root, path + ".wav"))) return new AudioClip { name = name };
			if(File.Exists(Path.Combine(root, path + ".ttf"))) return new Font { name = name };
			return null;
		}
	}

	public class AudioSource : Component {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) {
			if(clip != null) MonoBehaviour.print("sound " + clip.name);
		}
	}

	public static class Physics2D {
		// The first box that holds the point; a trigger is not hit.
		public static Collider2D OverlapPoint(Vector2 point) {
			foreach(GameObject o in GameObject.scene) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if(box == null || box.isTrigger) continue;
				Vector3 p = o.transform.position, s = o.transform.localScale;
				if(Math.Abs(point.x - p.x - box.center.x * s.x) <= Math.Abs(box.size.x * s.x) / 2
					&& Math.Abs(point.y - p.y - box.center.y * s.y) <= Math.Abs(box.size.y * s.y) / 2) return box;
			}
			return null;
		}
	}
}
