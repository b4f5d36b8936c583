/*
 * Stands in for the Unity player, which can't run here: it loads the scenes (Scenes.cs), runs the
 * frames as Unity does and reads commands, one a line, from standard input until it ends:
 *   wait S        runs frames for S seconds
 *   tap [NAME]    one touch that begins on object NAME, or at the screen centre; one frame
 *   click NAME    puts the mouse over NAME, where it stays, and presses the left button; one frame
 *   key escape    Escape pressed for one frame
 *   type TEXT     the text that the keyboard gives the next GUI.TextField
 *   press TEXT    presses the GUI button labelled TEXT on the next frame
 *   show          prints the scene, each object that shows (alpha above 0) and the GUI's text
 * Its argument names the file the PlayerPrefs are kept in (playerprefs.txt unless given).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static partial class Player {
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	// Where the mouse is, in screen pixels; off the screen until a click puts it somewhere.
	static Vector3 mouse = new Vector3(-1, -1, 0);

	public static void Main(string[] args) {
		PlayerPrefs.Open(args.Length > 0 ? args[0] : "playerprefs.txt");
		Load("splash");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	// Destroys the old objects, builds the scene and wakes its scripts.
	public static void Load(string name) {
		Call(Scripts(), "OnDestroy");
		GameObject.scene.Clear();
		started.Clear();
		Application.levelToLoad = null;
		Application.loadedLevelName = name;
		Scenes[name]();
		Camera.main = GameObject.scene[0].camera;
		MonoBehaviour.print("scene " + name);
		Call(Scripts(), "Awake");
	}

	public static void Run(string command) {
		string[] words = command.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		if((words[0] == "tap" || words[0] == "click") && arg != null && GameObject.Find(arg) == null) {
			Console.WriteLine("not in the scene: " + arg);
			return;
		}
		switch(words[0]) {
		case "wait":
			for(int i = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime); i > 0 && !Application.quit; i--) Frame();
			break;
		case "tap":
			Input.touches = new Touch[] { new Touch { position = arg == null ? new Vector2(Screen.width / 2f, Screen.height / 2f) : OnScreen(arg), phase = TouchPhase.Began } };
			Frame();
			break;
		case "click":
			mouse = OnScreen(arg);
			Input.mouseDown = true;
			Frame();
			break;
		case "key":
			Input.keyDown = arg == "escape" ? KeyCode.Escape : KeyCode.None;
			Frame();
			break;
		case "type":
			GUI.typed = arg ?? string.Empty;
			break;
		case "press":
			GUI.pressed = arg;
			break;
		case "show":
			Show();
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + command);
			break;
		}
	}

	// One frame: Start where it is due, FixedUpdate, OnMouseOver under the mouse, Update, OnGUI,
	// then the level asked for; it takes at least its 0.02 s of the clock.
	static void Frame() {
		Stopwatch clock = Stopwatch.StartNew();
		List<MonoBehaviour> scripts = Scripts();
		Call(scripts.Where(s => started.Add(s)).ToList(), "Start");
		Call(scripts, "FixedUpdate");
		Collider2D over = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(mouse));
		if(over != null) Call(scripts.Where(s => s.gameObject == over.gameObject).ToList(), "OnMouseOver");
		Call(scripts, "Update");
		GUI.shown.Clear();
		Call(scripts, "OnGUI");
		Input.touches = new Touch[0];
		Input.mouseDown = false;
		Input.keyDown = KeyCode.None;
		GUI.pressed = null;
		if(Application.levelToLoad != null) Load(Application.levelToLoad);
		int rest = (int)(Time.deltaTime * 1000 - clock.ElapsedMilliseconds);
		if(rest > 0) Thread.Sleep(rest);
	}

	static List<MonoBehaviour> Scripts() {
		return GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	// Calls the lifecycle method of that name, which the scripts keep private, as Unity does.
	static void Call(List<MonoBehaviour> scripts, string method) {
		foreach(MonoBehaviour s in scripts) {
			MethodInfo m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	static Vector3 OnScreen(string name) {
		return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach(GameObject o in GameObject.scene) {
			if(o.camera != null || o.renderer.material.color.a <= 0) continue;
			TextMesh text = o.GetComponent<TextMesh>();
			Console.WriteLine("  " + o.name + " " + o.renderer.material.color.a.ToString("0.##", CultureInfo.InvariantCulture) + (text == null ? "" : " \"" + text.text + "\""));
		}
		foreach(string s in GUI.shown) Console.WriteLine("  " + s);
	}
}
