/*
 * Stands in for the game's six Unity scenes, which aren't in the project: each is built in code
 * from the object names that the scripts look up, with a camera first that holds the scene's
 * scripts. Objects with a box collider are put each in a place of its own, so no two boxes overlap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Player {
	static int boxes;

	static Dictionary<string, Action> Scenes = new Dictionary<string, Action> {
		{ "splash", () => {
			SceneCamera().AddComponent<CameraSplash>().gameObject.AddComponent<HSCore>();
			Objects("black", "splash_lorlevex");
		} },
		{ "menu", () => {
			GameObject camera = SceneCamera();
			camera.AddComponent<CameraMenu>();
			camera.AddComponent<HSCore>();
			Ads(camera, GoogleMobileAdsScript.adunit.Menu);
			Objects("black");
			new GameObject("background").AddComponent<Background>();
			Button("button_seqmode_en", global::Button.buttons.sequential);
			Button("button_ranmode_en", global::Button.buttons.random);
			Button("button_back_en", global::Button.buttons.back);
		} },
		{ "game", () => {
			GameObject camera = SceneCamera();
			camera.AddComponent<CameraSettings>();
			camera.AddComponent<HSCore>();
			Ads(camera, GoogleMobileAdsScript.adunit.Game);
			Objects("background");
			foreach(Pad.pads color in new Pad.pads[] { Pad.pads.red, Pad.pads.yellow, Pad.pads.blue, Pad.pads.green }) {
				string name = "pad_" + color;
				Box(name).AddComponent<Pad>().color = color;
				Objects(name + "_hover", name + "_shadow");
			}
			Box("gui_retry");
			Box("gui_pause");
			Box("tap_here_collider");
			Button("button_resume_en", global::Button.buttons.resume_game);
			Button("button_exit_en", global::Button.buttons.exit_game);
			foreach(string name in new string[] { "gui_score", "gui_progress", "gui_level_plus", "gameover_score" }) {
				Texts(name, name + "_shadow_a", name + "_shadow_b");
			}
			Objects("black_between_levels", "black_game_over", "gui_pause_black", "gui_black_success", "gui_good", "gui_memorize",
				"game_over", "new_record", "life1", "life2", "life3",
				"gui_progressbar_void", "gui_progressbar_left", "gui_progressbar_center", "gui_progressbar_right");
		} },
		{ "waiting", () => {
			SceneCamera().AddComponent<CameraWaiting>().gameObject.AddComponent<HSCore>();
			Objects("black", "loading", "error");
		} },
		{ "highscores", () => {
			SceneCamera().AddComponent<CameraHS>();
			Objects("black");
			Box("tap_here");
			Objects("tap_here_white");
			for(int i = 1; i <= 10; i++) {
				Texts("name" + i, "score" + i);
			}
		} },
		{ "rate", () => {
			SceneCamera().AddComponent<CameraRate>();
			Objects("black", "rate_my_game");
			Button("button_rate", global::Button.buttons.rate);
			Button("button_later", global::Button.buttons.later);
		} },
	};

	// The scene's camera, the first object, which holds the scene's scripts.
	static GameObject SceneCamera() {
		boxes = 0;
		return new GameObject("Main Camera").AddComponent<Camera>().gameObject;
	}

	static void Ads(GameObject camera, GoogleMobileAdsScript.adunit unit) {
		GoogleMobileAdsScript ads = camera.AddComponent<GoogleMobileAdsScript>();
		ads.AdUnit = unit;
		ads.AdUnitID = "banner-" + unit;
	}

	static void Objects(params string[] names) {
		foreach(string name in names) new GameObject(name);
	}

	static void Texts(params string[] names) {
		foreach(string name in names) new GameObject(name).AddComponent<TextMesh>();
	}

	static GameObject Box(string name) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(-1.35f + 0.9f * (boxes % 4), 3.15f - 0.9f * (boxes / 4), 0);
		o.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		boxes++;
		return o;
	}

	static void Button(string name, Button.buttons link) {
		Box(name).AddComponent<global::Button>().link = link;
		Objects(name + "_hover");
	}
}
