/*
 * A colored pad that the player presses to match an entry in GameCore's level memory. Start picks
 * this color's shared hover overlay, shadow, sound and pad number from GameCore. Each Update
 * shakes and dims the pad after a wrong press, fades the overlay for hover or activation, and
 * turns a click or a touch into ClickOnPad. FixedUpdate clears hover and OnMouseOver sets it
 * again.
 */
using UnityEngine;

public class Pad : MonoBehaviour {
		
	/// <summary>
	/// Pad numbers follow Start, not this enum order: red 0, yellow 1, blue 2, green 3.
	/// </summary>
	public enum pads { red, blue, green, yellow };
	public pads color;
	
	private bool hover;
	private bool actived;
	/// <summary>
	/// 1 fades the overlay in, 2 fades it back out, and 0 is idle.
	/// </summary>
	private int active_state;
	private float hover_max = 0.3f;
	private float hover_min;
	private float hover_speed = 2.0f;
	private float active_max = 1.0f;
	private float active_min;
	private float active_speed = 4.0f;

	Vector3 default_position;
	
	GameObject pad_hover;
	GameObject pad_shadow;
	AudioClip pad_sound;
	
	int pad_number;
	
	/// <summary>
	/// Set to timer_error_max by a wrong press, then counted down to zero to drive the shake and
	/// dimming.
	/// </summary>
	private float timer_error;
	private float timer_error_max = 1.0f;
	
	Vector3 wp;
	Vector2 touchPos;
	
	void Awake () {
		renderer.material.color = new Color(1f, 1f, 1f, 1f);
	}

	void Start () {
	
		if (color == pads.red)
		{
			pad_hover = GameCore.RedPadHover;
			pad_shadow = GameCore.RedPadShadow;
			pad_sound = GameCore.RedPadSound;
			pad_number = 0;
		}
		else if (color == pads.yellow)
		{
			pad_hover = GameCore.YellowPadHover;
			pad_shadow = GameCore.YellowPadShadow;
			pad_sound = GameCore.YellowPadSound;
			pad_number = 1;
		}
		else if (color == pads.blue)
		{
			pad_hover = GameCore.BluePadHover;
			pad_shadow = GameCore.BluePadShadow;
			pad_sound = GameCore.BluePadSound;
			pad_number = 2;
		}
		else if (color == pads.green)
		{
			pad_hover = GameCore.GreenPadHover;
			pad_shadow = GameCore.GreenPadShadow;
			pad_sound = GameCore.GreenPadSound;
			pad_number = 3;
		}
		
		renderer.material.color = new Color(1f, 1f, 1f, 1f);
		pad_hover.renderer.material.color = new Color(1f, 1f, 1f, 0f);
		pad_shadow.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		default_position = transform.position;
    }
	
	void FixedUpdate () {
		hover = false;
	}
	
	void OnMouseOver () {
		hover = true;
	}
	
	void Update () {
		
		
		if (!GameCore.GamePause) {
			if (timer_error > 0) timer_error -= Time.deltaTime;
			else timer_error = 0f;
			
			float shake_max = 32f;
			// The error ratio is rounded up to tenths before scaling, so timer_error 0.5 gives 32
			// * 0.5 = 16, 1.0 gives 32, and 0.01 gives ceil(3.2) = 4.
			float shake = Mathf.Ceil( shake_max * Mathf.Ceil(10f*(timer_error / timer_error_max))/10);
			float shake_x;
			float shake_y;
			if (shake <= 0) {
				shake_x = 0;
				shake_y = 0;
			}
			else {
				// Each remainder is centered by subtracting floor(shake/2) and scaled by 1/100, so
				// a shake of 16 moves the pad between -0.08 and 0.07 units.
				shake_x = (((int)(timer_error*timer_error*999 + 256)) % shake - Mathf.Floor(shake/2)) / 100;	
				shake_y = (((int)(timer_error*1000f)) % shake - Mathf.Floor(shake/2)) / 100;
			}
			
			// A shake of 32 gives (32 - 12.8) / 32 = 0.6 brightness, and a shake of 0 gives full
			// brightness.
			float brightness = (shake_max - shake*0.4f)/shake_max;
			
			renderer.material.color = new Color(brightness, brightness, brightness, 1f);
			
			transform.position = default_position + new Vector3(shake_x, shake_y, 0f);
			
			// The overlay and shadow follow the shake, one unit to either side of the pad in
			// depth.
			pad_hover.transform.position = default_position + new Vector3(shake_x, shake_y, -1.0f);
			pad_shadow.transform.position = default_position + new Vector3(shake_x, shake_y, 1.0f);
		}
		
		if (!GameCore.GamePause)
		{
			if (actived)
			{
				if (active_state == 1)
				{
				    // The overlay alpha rises at active_speed per second until it reaches
				    // active_max, and then the fade-out starts.
				    if (pad_hover.renderer.material.color.a < active_max) pad_hover.renderer.material.color += new Color(0f, 0f, 0f, active_speed) * Time.deltaTime;	
					else active_state = 2;
				}
				else if (active_state == 2)
				{
					if (hover)
					{
						if (pad_hover.renderer.material.color.a > hover_max) pad_hover.renderer.material.color -= new Color(0f, 0f, 0f, active_speed) * Time.deltaTime;	
						else {
							// Snaps the alpha to its end value, takes RGB from the pad's current
							// dimmed color and ends the activation.
							pad_hover.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, hover_max);
							active_state = 0; actived=false;
						}
					}
					else
					{
						if (pad_hover.renderer.material.color.a > active_min) pad_hover.renderer.material.color -= new Color(0f, 0f, 0f, active_speed) * Time.deltaTime;	
						else {
							pad_hover.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, active_min);
							active_state = 0; actived=false;
						}
					}
				}
			}
			else {
				if (hover) {
					if (pad_hover.renderer.material.color.a < hover_max) pad_hover.renderer.material.color += new Color(0f, 0f, 0f, hover_speed) * Time.deltaTime;
					else pad_hover.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, hover_max);
				}
				else {
					if (pad_hover.renderer.material.color.a > hover_min) pad_hover.renderer.material.color -= new Color(0f, 0f, 0f, hover_speed) * Time.deltaTime;	
					else pad_hover.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, hover_min);	
				}
			}
		}
		
		// Presses count only once GameCore's input timer has run out and level_memorize is false.
		if (GameCore.timer_for_input <= 0 && !GameCore.GamePause) {
			if (hover && Input.GetMouseButtonDown(0) && !GameCore.level_memorize) 
			{
				ClickOnPad();
			}
			else if (Input.touchCount == 1 && !GameCore.level_memorize) 
			{
                if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					Vector2 touchPos = new Vector2(wp.x, wp.y);
					// A touch counts only if the 2D collider at its world point is this pad's
					// collider.
					if (collider2D == Physics2D.OverlapPoint(touchPos))
						ClickOnPad();
				}
			}
		}
		
	}
	
	void ClickOnPad() {
		if (!GameCore.GameOver) {
				// Compares string forms of the expected entry and this pad number. A right press
				// at level 5 with 4 last wins scores 100 * 1.4 * 2 = 280, using values read after
				// AddLevel.
				if (GameCore.level_memory[GameCore.level_current].ToString() == pad_number.ToString())
				{
					GameCore.AddLevel();
					GameCore.AddScore( 100 * (0.9f + 0.1f * GameCore.level) * (1f + GameCore.level_last_wins / 4f) );
					ActivePad();	
				}
				else {
					// A wrong press costs a life and starts the shake.
					AudioSource.PlayClipAtPoint(GameCore.ErrorSound, new Vector3(0f, 0f, 0f), 0.8f);
					GameCore.DestroyLife();
					timer_error = timer_error_max;
				}
			}
	}
	
	/// <summary>
	/// Plays the pad sound and starts the overlay flash that Update runs through active_state.
	/// </summary>
	public void ActivePad()
	{
		AudioSource.PlayClipAtPoint(pad_sound, new Vector3(0f, 0f, 0f));
		actived = true;
		active_state = 1;
	}
}
