/*
 * Shows the rate-my-game screen: it fades the black overlay out, plays the success sound once
 * partway through, and fades the overlay back in before returning to the menu. Rate opens the
 * store page and records that the game was rated, and MakeFadeOut starts the exit.
 */
using UnityEngine;

public class CameraRate : MonoBehaviour {

	public static GameObject BlackScreen;
	public static GameObject RateLogo;
	public static bool fade_out;

	void Start () {
		SetCameraSize();
	}

	public static float timer = 1;
	public static bool sound;
	public static bool fade_in = true;
	
	void Awake () {
		SetCameraSize();

		BlackScreen = GameObject.Find ("black");
		RateLogo = GameObject.Find ("rate_my_game");
		sound = false;
		fade_in = true;
		fade_out = false;
		
		BlackScreen.renderer.material.color = new Color(1, 1, 1, 1);
		BlackScreen.transform.localScale = new Vector3(Screen.width*GameCore.CameraScale, Screen.height*GameCore.CameraScale, 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameCore.SuccessSound == null) {
			GameCore.SuccessSound = Resources.Load("Sounds/success") as AudioClip;
		}

		// The sound plays on the first frame in which alpha falls below 0.5, about a quarter
		// second in, and the sound flag stops it from repeating.
		if (fade_in) {
			if (BlackScreen.renderer.material.color.a < 0.5f) {
				if (!sound) {
					AudioSource.PlayClipAtPoint(GameCore.SuccessSound, new Vector3(0, 0, 0), 0.5f);
					sound = true;
				}
			}
		}

		if (fade_in) {
			BlackScreen.renderer.material.color -= new Color(0, 0, 0, 2)*Time.deltaTime;
		}
		
		if (fade_out) {
			BlackScreen.renderer.material.color += new Color(0, 0, 0, 2)*Time.deltaTime;
		}

		// These clamps keep alpha within 0 to 1, so a later fade starts from an exact bound.
		if (BlackScreen.renderer.material.color.a <= 0) {
			BlackScreen.renderer.material.color = new Color(1, 1, 1, 0);
		}
		if (BlackScreen.renderer.material.color.a >= 1) {
			BlackScreen.renderer.material.color = new Color(1, 1, 1, 1);
		}

		if (fade_out) {
			if (BlackScreen.renderer.material.color.a >= 1) {
				Application.LoadLevel("menu");
			}
		}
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

	public static void Rate() {
		Application.OpenURL("market://details?id=com.lorlevex.memorypad");
		// Persisting is_rated stops CameraHS from sending the player here again, because CameraHS
		// only loads the rate scene while is_rated is false.
		GameCore.is_rated = true;
		PlayerPrefs.SetInt("is_rated", 1);
	}

	public static void MakeFadeOut() {
		// Clearing fade_in is needed: if both flags stayed set, the two steps of 2 per second
		// would cancel out and alpha would never reach 1.
		fade_in = false;
		fade_out = true;
	}
}
