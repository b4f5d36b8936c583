using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player's scenes with its own commands, as a user does, and gathers what it prints.
static class Play {
	// A launch of the game: fresh statics where the scripts read them at launch, and the saved
	// values kept only when it is a restart.
	public static void Launch(string scene, bool restart = false) {
		if(!restart) PlayerPrefs.Open(null);
		Application.quit = false;
		GUI.typed = null;
		GameCore.OldRecord = 0;
		GameCore.count_of_rounds = 0;
		GameCore.is_rated = false;
		GameCore.has_connection = false;
		CameraSplash.timer = 1;
		CameraSplash.timer_scene = 0;
		Player.Load(scene);
	}

	public static string Run(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			foreach(string command in commands) Player.Run(command);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Runs frames until the condition holds; fails past the seconds given.
	public static string Until(Func<bool> done, double seconds = 15) {
		string output = string.Empty;
		for(double t = 0; !done(); t += 0.1) {
			Assert.True(t < seconds, "timed out");
			output += Run("wait 0.1");
		}
		return output;
	}

	public static string Shown() {
		return Run("show");
	}

	// The pad for each digit of GameCore.level_memory.
	public static string[] pads = { "pad_red", "pad_yellow", "pad_blue", "pad_green" };

	public static bool Repeating() {
		return !GameCore.level_memorize && !GameCore.level_success && GameCore.timer_for_input <= 0;
	}

	// Waits for the memorize phase to end and taps the sequence back, until the level is won.
	public static string PlayLevel() {
		string output = Until(Repeating);
		foreach(char pad in GameCore.level_memory) output += Run("tap " + pads[pad - '0']);
		return output + Until(() => GameCore.level_success);
	}

	// Taps a pad other than the next one of the sequence.
	public static string Miss() {
		Until(Repeating);
		return Run("tap " + pads[(GameCore.level_memory[GameCore.level_current] - '0' + 1) % 4]);
	}

	// Misses until the game is over and waits for the game-over screen to take a tap.
	public static void ToGameOver() {
		while(!GameCore.GameOver) Miss();
		Until(() => GameCore.GUIGameOver.renderer.material.color.a >= 1);
	}

	// Starts a sequential game from the menu.
	public static void NewGame() {
		Assert.Contains("scene game", Run("wait 0.6", "tap button_seqmode_en", "wait 1"));
	}

	// The leaderboard stand-in on a free loopback port, with the game pointed at it.
	public static HttpListener Server() {
		return HSServer.Start(NoServer());
	}

	// A free loopback address where nothing listens, with the game pointed at it.
	public static string NoServer() {
		TcpListener port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		HSCore.URL = "http://localhost:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop();
		return HSCore.URL;
	}
}
