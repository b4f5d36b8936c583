/*
 * Drives one menu or pause button. Start finds the hover overlay for its link, and Update fades
 * that overlay's alpha and watches for mouse or touch clicks. A click flashes the overlay, plays
 * the shared click sound and arms a timer, and when the timer expires ButtonAction runs the link's
 * effect. Resume and exit buttons follow GameCore.GamePause, hiding themselves and their collider
 * while the game runs.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	// Cursor is over button
	private bool hover = false; 
	// Actived button
	private bool actived = false;
	// Activation state
	// 0 - not activated
	// 1 - activated
	// 2 - activated: moving opposite
	private int active_state = 0;
	// Moment of click button
	// Before start new game etc.
	private float timer = 0f; 
	// Max timer time
	private float timer_max = 0.2f;
	// Is timer activated
	private bool timer_active = false;

	// HOVER
	// Max hover alpha
	private float hover_max = 0.6f;
	// Min hover alpha
	private float hover_min = 0f;
	// Hover speed
	private float hover_speed = 0.8f;

	// ACTIVE
	// Max activated alpha
	private float active_max = 1f;
	// Min activated alpha
	private float active_min = 0f;
	// Active speed
	private float active_speed = 4f;
	
	// Button types
	public enum buttons {
		sequential,
		random,
		back,
		resume_game,
		exit_game,
		rate,
		later
	}
	// Button hover
	private GameObject button_hover;
	// Button link
	public buttons link;

	// Box collider
	BoxCollider2D box;
	// Button belongs to the pause menu
	private bool game_pausing;

	void Awake() {
		// Setup main background alpha
		renderer.material.color = new Color (1f, 1f, 1f, 1);
	}

	// Use this for initialization
	void Start () {
		// The click sound is a static shared by all buttons, so only the first button to start
		// loads it.
		if (GameCore.ClickSound == null)
						GameCore.ClickSound = Resources.Load ("Sounds/click") as AudioClip;
		// Setting hover background
		if (link == buttons.back) {
			// GameObject.Find returns null when no active object has that name, so the overlay
			// must exist when Start runs, or later colour access throws.
			button_hover = GameObject.Find("button_back_en_hover");
		} else if (link == buttons.sequential) {
			button_hover = GameObject.Find("button_seqmode_en_hover");
			timer_max = 0.4f;
		} else if (link == buttons.random) {
			button_hover = GameObject.Find("button_ranmode_en_hover");
		} else if (link == buttons.resume_game) {
			button_hover = GameObject.Find("button_resume_en_hover");
			game_pausing = true;
		} else if (link == buttons.exit_game) {
			button_hover = GameObject.Find("button_exit_en_hover");
			game_pausing = true;
		} else if (link == buttons.rate) {
			button_hover = GameObject.Find("button_rate_hover");
		} else if (link == buttons.later) {
			button_hover = GameObject.Find("button_later_hover");
		}
		// Setup pause menu button
		if (game_pausing) {
			box = GetComponent<BoxCollider2D>();
			hover_speed = 2f;
			active_speed = 4f;
			timer_max = 0.2f;
		}
		// Setup zero alpha for hover background
		renderer.material.color = new Color (1f, 1f, 1f, 1);
		button_hover.renderer.material.color = new Color (1f, 1f, 1f, 0);
		timer = 0f;
		timer_active = false;
	}

	/// <summary>
	/// Runs once per physics step and clears hover, so hover stays true only until the next step
	/// unless something sets it again.
	/// </summary>
	void FixedUpdate() {
		// HOU -- hover over UI
		hover = false; 
	}

	// Called by Unity on each frame that the mouse is over the button's collider.
	void OnMouseOver () {
		hover = true;
	}

	// Update is called once per frame
	void Update () {
		if (game_pausing) {
			if (!GameCore.GamePause) {
				// Shifting the collider centre by (100, 100) keeps touches at the button's spot
				// from hitting it while the game is not paused.
				box.center = new Vector2(100f, 100f);
				renderer.material.color = new Color (1f, 1f, 1f, 0);
				button_hover.renderer.material.color = new Color (1f, 1f, 1f, 0);
			} else {
				box.center = new Vector2(0f, 0f);
				renderer.material.color = new Color (1f, 1f, 1f, 1);
			}
		} else {
			renderer.material.color = new Color (1f, 1f, 1f, 1);
		}

		if ((game_pausing && GameCore.GamePause) || (!game_pausing)) {
			// Timer continue work
			if (timer > 0f) {
				timer -= Time.deltaTime;
			} else {
				timer = 0f;
			}

			// Moment when to action
			if (timer <= 0 && timer_active) {
				timer_active = false;
				ButtonAction(); // Start message
			}

			// Click on button
			if (actived) {
				// Opacity
				if (active_state == 1) {
					// At active_speed 4 per second, the overlay goes from alpha 0 to full in about
					// 0.25 s.
					if (button_hover.renderer.material.color.a < active_max) {
						button_hover.renderer.material.color = button_hover.renderer.material.color
							+ new Color (0, 0, 0, active_speed) * Time.deltaTime;
					} else {
						active_state = 2; // Deactivate
					}
				} else if (active_state == 2) {
					// After the flash, the overlay settles at the hover level 0.6 if the cursor is
					// still over the button, otherwise at 0, and the click state ends.
					if (hover) {
						if (button_hover.renderer.material.color.a > hover_max) {
							button_hover.renderer.material.color = button_hover.renderer.material.color
								- new Color (0, 0, 0, active_speed) * Time.deltaTime;
						} else {
							button_hover.renderer.material.color = new Color (renderer.material.color.r,
																						renderer.material.color.g,
																						renderer.material.color.b,
																						hover_max);
							active_state = 0;
							actived = false;
						}
					} else {
						if (button_hover.renderer.material.color.a > active_min) {
							button_hover.renderer.material.color = button_hover.renderer.material.color
								- new Color (0, 0, 0, active_speed) * Time.deltaTime;
						} else {
							button_hover.renderer.material.color = new Color (renderer.material.color.r,
																						renderer.material.color.g,
																						renderer.material.color.b,
																						active_min);
							active_state = 0;
							actived = false;
						}
					}
				}
			}
			else {
				// Render hover part
				if (hover) {
					// Hover fades in at hover_speed per second and is clamped at hover_max; at 0.8
					// per second it reaches 0.6 in 0.75 s.
					if (button_hover.renderer.material.color.a < hover_max) {
						button_hover.renderer.material.color = button_hover.renderer.material.color
							+ new Color (0, 0, 0, hover_speed) * Time.deltaTime;
					} else {
						button_hover.renderer.material.color = new Color (renderer.material.color.r,
																					renderer.material.color.g,
																					renderer.material.color.b,
																					hover_max);
					}
				} else {
					if (button_hover.renderer.material.color.a > hover_min) {
						button_hover.renderer.material.color = button_hover.renderer.material.color
							- new Color (0, 0, 0, hover_speed) * Time.deltaTime;
					} else {
						button_hover.renderer.material.color = new Color (renderer.material.color.r,
																					renderer.material.color.g,
																					renderer.material.color.b,
																					hover_min);
					}
				}
			}
			// Click on button
			if (hover && Input.GetMouseButtonDown (0)) { // left click
				ClickOnButton();
			} 
			else if (Input.touchCount == 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					// Click on touchscreen
					Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
					Vector2 tc = new Vector2 (wp.x, wp.y);
					// Check is any object in touchspot
					if(collider2D == Physics2D.OverlapPoint(tc)) {
						ClickOnButton();
					}
				}
			}
		}
		if (game_pausing && GameCore.GamePause) {
			// Crossfades the pause button against its overlay: with the overlay at alpha 0.6, the
			// button itself shows at 0.4.
			renderer.material.color = new Color (1f, 1f, 1f, 1f - button_hover.renderer.material.color.a);
		}
	}

	void ClickOnButton () {
		actived = true; 
		active_state = 1;
		// Plays the click at the world origin at volume 0.6.
		AudioSource.PlayClipAtPoint (GameCore.ClickSound, new Vector3 (0, 0, 0), 0.6f);
		// Arms the delay; Update runs ButtonAction once the timer drops to zero.
		timer = timer_max;
		timer_active = true;
	}

	void ButtonAction () {
		if (link == buttons.back) {
			Application.Quit ();
		} else if (link == buttons.sequential) {
			CameraMenu.MakeFadeOut("play");
		} else if (link == buttons.random) {
			CameraMenu.MakeFadeOut("hs");
		} else if (link == buttons.exit_game) {
			CameraSettings.MakeFadeOut();
		} else if (link == buttons.resume_game) {
			// Unpausing and clearing the click state leave the button idle for the next pause.
			GameCore.GamePause = false;
			hover = false;
			actived = false;
			active_state = 0;
			timer = 0f;
			timer_active = false;
		} else if (link == buttons.rate) {
			CameraRate.Rate();
			CameraRate.MakeFadeOut();
		} else if (link == buttons.later) {
			CameraRate.MakeFadeOut();
		}
	}
}
