/*
 * Runs the waiting screen shown while the high-score table loads. Start opens the HSCore
 * connection, clears GameCore.hs_str and resets the static flags. Update then asks HSCore for
 * scores once, fades the black cover out and spins the loading sprite. When hs_str becomes
 * non-empty, the cover fades back in and the highscores scene loads. If five seconds pass with it
 * still empty, the spinner fades, the error sprite appears, and a tap fades to the menu scene
 * instead. SetCameraSize is static and sets the shared GameCore.CameraScale that other screens
 * read.
 */
using UnityEngine;

public class CameraWaiting : MonoBehaviour {
	/// <summary>
	/// These fields are static, so Start must reset every one; otherwise a flag such as fade_out or
	/// we_are_loosers left over from an earlier visit would carry into this one.
	/// </summary>
	private static GameObject BlackScreen;
	private static GameObject Loading;
	private static GameObject Error;
	
	private static bool fade_in = true;
	private static bool fade_out = false;
	private static bool we_are_loosers = false;
	
	/// <summary>
	/// Seconds left before an empty hs_str counts as a failed load.
	/// </summary>
	private static float timer = 5;
	private static bool getting_scores = false;
	
	HSCore hscore;

	// Use this for initialization
	void Start () {
		hscore = gameObject.GetComponent<HSCore>();
		hscore.GetConection();
		
		// Clearing hs_str first means a non-empty string is the only sign that scores arrived
		// during this visit.
		GameCore.hs_str = string.Empty;
		getting_scores = false;
		timer = 5;
		we_are_loosers = false;
		
		SetCameraSize();
		
		Loading = GameObject.Find("loading");
		BlackScreen = GameObject.Find("black");
		
		Error = GameObject.Find("error");
		Error.renderer.material.color = new Color(1, 1, 1, 0);
		
		fade_in = true;
		fade_out = false;
	}
	
	// Update is called once per frame
	void Update () {
		// getting_scores limits GetScores to a single call per visit.
		if(!getting_scores && GameCore.hs_str.Length == 0) {
			hscore.GetScores();
			getting_scores = true;
		}
		
		timer -= Time.deltaTime;
		if(timer <= 0 && GameCore.hs_str.Length == 0) {
			timer = 0;
			we_are_loosers = true;
			
			//Error
			Loading.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
			if(Loading.renderer.material.color.a <= 0)
				Loading.renderer.material.color = new Color(1, 1, 1, 0);
		}
		
		if(Error == null)
			Error = GameObject.Find("error");
		
		if(Loading == null)
			Loading = GameObject.Find("loading");
		
		if(BlackScreen == null) {
			BlackScreen = GameObject.Find("black");
		}
		
		if(BlackScreen != null) {
			if(fade_in) {
				BlackScreen.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
			}
			if(fade_out) {
				BlackScreen.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
				if(BlackScreen.renderer.material.color.a >= 1) {
					if(we_are_loosers)
						Application.LoadLevel("menu");
					else
						Application.LoadLevel("highscores");
				}
			}
			
			if(BlackScreen.renderer.material.color.a >= 1) {
				BlackScreen.renderer.material.color = new Color(1, 1, 1, 1);
			}
			if(BlackScreen.renderer.material.color.a <= 0) {
				if(fade_in)
					fade_in = false;
				
				BlackScreen.renderer.material.color = new Color(1, 1, 1, 0);
			}
			
			// Stretches the cover to the full screen in world units at the current CameraScale.
			BlackScreen.transform.localScale = new Vector3(Screen.width * GameCore.CameraScale, Screen.height * GameCore.CameraScale, 1);
		}
		
		if(Loading != null) {
			Loading.transform.Rotate(Vector3.forward, Time.deltaTime * 360);
		}
		
		if(we_are_loosers) {
			if(Loading.renderer.material.color.a <= 0)
				Error.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
			
			if(Error.renderer.material.color.a >= 1)
				Error.renderer.material.color = new Color(1, 1, 1, 1);
			
			if(Input.touchCount == 1) {
				if(Input.GetTouch(0).phase == TouchPhase.Began) {
					fade_out = true;
					AudioSource.PlayClipAtPoint(GameCore.ClickSound, new Vector3(0, 0, 0), 0.8f);
				}
			}
		}
		
		// Success only triggers the fade to highscores if the timeout has not already marked the
		// load as failed.
		if(GameCore.hs_str.Length > 0 && !we_are_loosers) {
			fade_out = true;
			fade_in = false;
		}
	}
	
	public static void SetCameraSize() {
		Camera.main.transform.rotation = Quaternion.identity;
		Camera.main.transform.position = new Vector3(0, 0, -100);
		Camera.main.camera.orthographic = true;
		
		// Example: a 720-pixel-high screen gives scale 2, so orthographicSize = .5 * 720 * 0.01 *
		// 2 = 7.2 units.
		if(Screen.height < 400) {
			GameCore.CameraScale = 4;
		} else if(Screen.height < 800) {
			GameCore.CameraScale = 2;
		} else {
			GameCore.CameraScale = 1;
		}
		
		Camera.main.camera.orthographicSize = .5f * Screen.height * GameCore.P2U * GameCore.CameraScale;
	}
}
