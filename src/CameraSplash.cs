/*
 * Plays a splash sequence in which a full-screen overlay starts opaque, fades out, stays clear for
 * one second, then fades back in and loads the menu scene. Awake prepares the camera and overlay
 * and copies the saved round count, record and rating flag into GameCore. Update advances the
 * sequence each frame, with timer_scene 0 meaning fading out and 1 fading in.
 */
using UnityEngine;

public class CameraSplash : MonoBehaviour {
	public static GameObject BlackScreen;
	public static GameObject SplashScreen;
	public static float timer = 1f;
	public static int timer_scene;
	private HSCore hscore;
	private bool add_count = true;

	void Start() {
		SetCameraSize();
	}
	void Awake() {
		hscore = this.gameObject.GetComponent<HSCore>();
		hscore.GetConection();
		SetCameraSize();
		BlackScreen = GameObject.Find("black");
		SplashScreen = GameObject.Find("splash_lorlevex");
		BlackScreen.renderer.material.color = new Color(1,1,1,1);
		BlackScreen.transform.localScale = new Vector3(Screen.width * GameCore.CameraScale,Screen.height * GameCore.CameraScale,1);
		GameCore.current_round = 0;
		GameCore.count_of_rounds = PlayerPrefs.GetInt("count_of_rounds");
		GameCore.OldRecord = PlayerPrefs.GetInt("record");
		GameCore.is_rated = PlayerPrefs.GetInt("is_rated") == 1;
	}

	void Update() {
		if(BlackScreen.renderer.material.color.a <= 0) {
			// The flag makes AddCount run once, on the first frame the overlay is fully clear.
			if(add_count) {
				hscore.AddCount();
				add_count = false;
			}
			timer -= Time.deltaTime;
		}
		if(timer <= 0) { timer_scene = 1; }
		// Alpha moves by 2 per second, so each fade lasts about half a second.
		if(timer_scene == 0) { BlackScreen.renderer.material.color -= new Color(0,0,0,2)*Time.deltaTime; }
		else if(timer_scene == 1) { BlackScreen.renderer.material.color += new Color(0,0,0,2)*Time.deltaTime;}
		if(timer_scene == 1 ) {
			if(BlackScreen.renderer.material.color.a >= 1) {
				Application.LoadLevel("menu");
			}
		}
	}

	public static void SetCameraSize() {
		Camera.main.transform.rotation = Quaternion.identity;
		Camera.main.transform.position = new Vector3(0,0,-100f);
		Camera.main.camera.orthographic = true;
		// Smaller screens get a larger scale; a 600-pixel-high screen gets 2.
		if(Screen.height<400){
			GameCore.CameraScale = 4f;
		} else if (Screen.height < 800) {
			GameCore.CameraScale = 2f;
		} else {
			GameCore.CameraScale = 1f;
		}
		Camera.main.camera.orthographicSize = 0.5f*Screen.height*GameCore.P2U*GameCore.CameraScale;
	}
}
