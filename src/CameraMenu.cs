/*
 * Runs the main menu. It fades the black overlay out on entry, asks the attached HSCore for scores
 * once, and fades the overlay back in before switching scene. Awake finds the buttons, hides their
 * hover overlays and makes the overlay opaque, and Start then resets the static flags. MakeFadeOut
 * stores the chosen action, and Update loads the game or the waiting scene once the overlay is
 * opaque.
 */
using UnityEngine;

public class CameraMenu : MonoBehaviour {

	public static GameObject BlackScreen;
	public static GameObject ButtonBack;
	public static GameObject ButtonBackHover;
	public static GameObject ButtonSM;
	public static GameObject ButtonSMHover;
	public static GameObject ButtonRM;
	public static GameObject ButtonRMHover;
	/// <summary>
	/// Static state persists across scene loads, so Start and MenuLoad reset it each time the menu
	/// opens.
	/// </summary>
	private static string action = string.Empty;
	private static bool fade_out;
	private static bool hs_getted;
	private HSCore hscore;

	void Start () {
		GameCore.ClickSound = Resources.Load("Sounds/click") as AudioClip;

		SetCameraSize();

		GameCore.GamePause = false;
		fade_out = false;
		hs_getted = false;
		action = string.Empty;
	}

	void Awake () {
		SetCameraSize();
		MenuLoad ();
		hscore = gameObject.GetComponent<HSCore>();
		BlackScreen = GameObject.Find ("black");
		BlackScreen.renderer.material.color = new Color(1, 1, 1, 1);
		BlackScreen.transform.localScale = new Vector3(Screen.width*GameCore.CameraScale, Screen.height*GameCore.CameraScale, 1);
	}

	void Update () {
		// GetScores runs on the first Update rather than in Awake, and hs_getted limits it to one
		// call per menu visit.
		if (!hs_getted) {
			hscore.GetScores();
			hs_getted = true;
		}
		if (fade_out) {
			BlackScreen.renderer.material.color += new Color(0, 0, 0, 2)*Time.deltaTime;
			if (BlackScreen.renderer.material.color.a >= 1) {
				// An action other than "play" or "hs" leaves the screen black and changes no
				// scene.
				if (action == "play") {
					GameCore.game_mode = 1;
					Application.LoadLevel("game");
				} else if (action == "hs") {
					Application.LoadLevel("waiting");
				}
			}
		} else
		if (BlackScreen.renderer.material.color.a >= 0) {
			BlackScreen.renderer.material.color -= new Color(0, 0, 0, 2)*Time.deltaTime;
		} else {
			BlackScreen.renderer.material.color = new Color(1, 1, 1, 0);
		}
	}

	public static void MakeFadeOut(string type) {
		fade_out = true;
		action = type;
	}

	public static void MenuLoad () {
		ButtonBack = GameObject.Find ("button_back_en");
		ButtonBackHover = GameObject.Find ("button_back_en_hover");
		ButtonSM = GameObject.Find ("button_seqmode_en");
		ButtonSMHover = GameObject.Find ("button_seqmode_en_hover");
		ButtonRM = GameObject.Find ("button_ranmode_en");
		ButtonRMHover = GameObject.Find ("button_ranmode_en_hover");

		fade_out = false;
		ButtonBackHover.renderer.material.color = new Color(1, 1, 1, 0);
		ButtonSMHover.renderer.material.color = new Color(1, 1, 1, 0);
		ButtonRMHover.renderer.material.color = new Color(1, 1, 1, 0);
	}

	// Utilities
	public static void SetCameraSize() {
		Camera.main.gameObject.transform.rotation = Quaternion.identity;
		Camera.main.gameObject.transform.position = new Vector3(0, 0, -100);
		Camera.main.camera.orthographic = true;
		if (Screen.height < 400) {
			GameCore.CameraScale = 4f;
		} else
		if (Screen.height < 800) {
			GameCore.CameraScale = 2f;
		} else {
			GameCore.CameraScale = 1f;
		}
		Camera.main.camera.orthographicSize = (Screen.height*0.5f) * GameCore.P2U * GameCore.CameraScale;
	}
}
