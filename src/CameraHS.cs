/*
 * Shows a ten-entry high-score table and a pulsing tap prompt, then leaves the scene after the
 * prompt is tapped. Awake looks up the scene objects and makes the black overlay fully opaque.
 * Start splits GameCore.hs_str into the static name and score arrays. Each frame, Update copies
 * those arrays into the text meshes through CheckHS, fades the overlay out, and waits for a single
 * touch on the prompt. After that touch it fades the overlay back in and loads either the rate
 * scene or the menu.
 */
using UnityEngine;

public class CameraHS : MonoBehaviour {

	private static GameObject BlackScreen;
	private static GameObject TapHere;
	private static GameObject TapHereHover;

	// Start is called before the first frame update
	void Start () {
		SetCameraSize();

		var ch = new char[] {'\n'}; // полагаем, что данные получаются в порядке: N1\nS1\nN2\nS2\n...\n
		var lines = GameCore.hs_str.Split(ch);
		// Each line goes into the next slot, and names and scores are then read in pairs: entry 2i
		// is a name and 2i+1 is its score. For example, "A\n10\n" splits into "A", "10" and a
		// trailing empty string, and the slots past the data stay null.
		var entries = new string[40];
		int count = 0;
		foreach(string word in lines) {
			entries[count] = word;
			++count;
		}
		for (int i=0; i<10; ++i) {
			names[i] = entries[2*i]; 
			scores[i] = entries[2*i+1];
		}
	}
	
	/// <summary>
	/// These are static, so their values survive a scene reload; that is why Awake sets them again
	/// each time the scene opens.
	/// </summary>
	private static bool fade_in = true;
	private static bool fade_out = false;
	
	private static string[] names = new string[10];
	private static string[] scores = new string[10];
	
	private static bool hover_in = false;
	private static float hover_max = 0.5f;
	private static float hover_speed = 0.5f;

	//Рекорды для вывода
	private static GameObject[] o_names = new GameObject[10];
	private static GameObject[] o_scores = new GameObject[10];

	void Awake() {
		SetCameraSize();

		fade_in = true;
		fade_out = false;
		TapHere = GameObject.Find("tap_here");
		TapHereHover = GameObject.Find("tap_here_white");
		BlackScreen = GameObject.Find ("black");
		BlackScreen.renderer.material.color = new Color(1, 1, 1, 1);
		BlackScreen.transform.localScale = new Vector3(Screen.width*GameCore.CameraScale, Screen.height*GameCore.CameraScale, 1);
		
		for (int i=0; i<10; ++i) {
			o_names[i] = GameObject.Find("name" + (i+1).ToString());
			o_scores[i] = GameObject.Find("score" + (i+1).ToString());
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The hover alpha moves back and forth between 0 and hover_max at hover_speed per second,
		// so with 0.5 and 0.5 one rise takes about a second. The two checks below snap any
		// overshoot back to the exact bound.
		if (hover_in) {
			TapHereHover.renderer.material.color -= new Color(0, 0, 0, hover_speed)*Time.deltaTime;
			if (TapHereHover.renderer.material.color.a <= 0) {
				hover_in = false;
			}
		} else {
			TapHereHover.renderer.material.color += new Color(0, 0, 0, hover_speed)*Time.deltaTime;
			if (TapHereHover.renderer.material.color.a >= hover_max) {
				hover_in = true;
			}
		}
		if (TapHereHover.renderer.material.color.a >= hover_max) {
			TapHereHover.renderer.material.color = new Color(1, 1, 1, hover_max);
		}
		if (TapHereHover.renderer.material.color.a <= 0) {
			TapHereHover.renderer.material.color = new Color(1, 1, 1, 0);
		}

		// The arrays are written to the text meshes every frame; an entry whose object was not
		// found by Awake is skipped.
		CheckHS();

		// Because this is an else-if chain, touches are ignored while the overlay is still fading
		// in and while it is fading out. Alpha changes by 2 per second, so each fade takes about
		// half a second.
		if (fade_in) {
			BlackScreen.renderer.material.color -= new Color(0, 0, 0, 2)*Time.deltaTime;
			if (BlackScreen.renderer.material.color.a <= 0) {
				fade_in = false;
			}
		} else
		if (fade_out) {
			BlackScreen.renderer.material.color += new Color(0, 0, 0, 2)*Time.deltaTime;
			if (BlackScreen.renderer.material.color.a >= 1) {
				// For example, with is_rated false, 7 or 12 rounds give (count - 2) % 5 == 0, so
				// the rate scene loads; 6 or 10 rounds load the menu.
				if (GameCore.count_of_rounds > 5 && ((GameCore.is_rated == false) && (((GameCore.count_of_rounds - 2) % 5) == 0))) {
					Application.LoadLevel("rate");
				} else {
					Application.LoadLevel("menu");
				}
			}
		} else 
		if (Input.touchCount == 1) {
			var TouchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			var RealTP = new Vector2(TouchPosition.x, TouchPosition.y);
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (TapHere.collider2D == Physics2D.OverlapPoint(RealTP)) {
					fade_out = true;
				}
			}
		}
	}

		public static void SetCameraSize() {
		Camera.main.gameObject.transform.rotation = Quaternion.identity;
		Camera.main.gameObject.transform.position = new Vector3(0, 0, -100);
		Camera.main.camera.orthographic = true;
		// For example, a screen height of 600 gives a scale of 2, so orthographicSize becomes 300
		// * P2U * 2.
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

	public static void CheckHS() {
		for (int i=0; i<10; ++i) {
			if (o_names[i] != null) {
				o_names[i].gameObject.GetComponent<TextMesh>().text = names[i];
			}
			
			if (o_scores[i] != null) {
				o_scores[i].gameObject.GetComponent<TextMesh>().text = scores[i];
			}
		}
	}
}
