/*
 * Runs one round of a colour-sequence memory game from a single MonoBehaviour, keeping its flags
 * in static fields shared with the static GameCore state. Awake calls NewGame, which looks up
 * scene objects, resets counters and builds the starting sequence; Start caches the HSCore
 * component that GameOver and level success need. Each frame, Update picks one branch in priority
 * order: leaving after name entry, name entry, fade-out to the menu, fade-in, exit from game over,
 * the game-over screen, or play. Play alternates a memorize phase that lights pads from a digit
 * string with an input phase and a success phase, each drawn by its matching Display method. OnGUI
 * draws the name field only after Update sets entering_name_show.
 */
using UnityEngine;
using System;

/// <summary>
/// Every flag below is static, so all instances share it and values survive a scene load until
/// NewGame resets them.
/// </summary>
public class CameraSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // SetCameraSize already ran in Awake; hscore must be set here before GameOver or the
        // success branch of Update calls into it.
        SetCameraSize();
        hscore = gameObject.GetComponent<HSCore>();
	}
    /// <summary>
    /// Seconds since NewGame, counted every frame including pauses and fades; it is cut to whole
    /// seconds when posted, so 83.7 is sent as 83.
    /// </summary>
    private static float this_round_time = 0;

    /// <summary>
    /// Unity calls this for each GUI event, so it may run several times per frame; it draws nothing
    /// until Update has faded the game-over texts out and set entering_name_show.
    /// </summary>
    private void OnGUI()
    {
        if(entering_name_show)
        {
            GUIStyle style = new GUIStyle();
            // The font is loaded again on each call and the cast gives null if the resource is
            // missing or is not a Font.
            style.font = Resources.Load("Fonts/HelveticaNeueCyr-Label") as Font;
            style.fontSize = 22;
            style.normal.textColor = editableColor;
            style.alignment = TextAnchor.UpperCenter;

            // Positions scale with screen height: on a 720-pixel screen the label sits at y 280,
            // the box at 316 and the field at 328.
            GUI.Label(new Rect(0, Screen.height / 2.0f - 80, Screen.width, 32), "ENTER YOUR NAME:", style);

            // Unity multiplies colours component by component, so the box is black and its alpha
            // follows editableColor as it fades in and out.
            GUI.backgroundColor = Color.black * editableColor;
            GUI.Box(new Rect(0, Screen.height / 2.0f - 44, Screen.width + 128, 64), String.Empty);

            style = new GUIStyle();
            style.font = Resources.Load("Fonts/HelveticaNeueCyr-Edit") as Font;
            style.fontSize = 48;
            style.normal.textColor = editableColor;
            style.alignment = TextAnchor.UpperCenter;

            // Line breaks are stripped before the field is drawn and the field holds at most 24
            // characters, so the name stays on one line.
            stringToEdit = GUI.TextField(new Rect(0, Screen.height / 2.0f - 32, Screen.width, 128), stringToEdit.Replace("\n", string.Empty).Replace("\r", string.Empty), 24, style);
            // The name is saved on every GUI event, so whatever is in the field when the player
            // leaves is already stored and set on GameCore.
            PlayerPrefs.SetString("playername", stringToEdit);
            GameCore.PlayerName = stringToEdit;

            style = new GUIStyle();
            style.font = Resources.Load("Fonts/HelveticaNeueCyr-Label") as Font;
            style.fontSize = 22;
            // The continue text uses a quarter of the field's alpha, so it peaks at 0.25 once
            // editableColor is fully opaque.
            style.normal.textColor = editableColor * new Color(1, 1, 1, 0.25f);
            style.alignment = TextAnchor.UpperCenter;

            // On a 720-pixel screen the button starts at y 544 and covers the middle 85 percent of
            // the width; clicking it does the same as a touch on tap_here_collider in Update.
            if (GUI.Button(new Rect(Screen.width * 0.075f, Screen.height / 1.5f + 64, Screen.width * 0.85f, 48), "TAP HERE TO CONTINUE", style))
            {
                skip_name = true;
            }
        }
    }

    /// <summary>
    /// fade_in is cleared once the black cover between levels is transparent; fade_out is set
    /// through MakeFadeOut and sends Update to the menu scene.
    /// </summary>
    private static bool fade_in = true;
    /// <summary>
    /// Once true, Update stops all other branches, posts the score and loads the waiting scene.
    /// </summary>
    private static bool skip_name = false;
    private static bool fade_out = false;
    /// <summary>
    /// Guards the score post so it happens once per round even though the skip_name branch runs
    /// every frame.
    /// </summary>
    private static bool we_post_hs = false;

    /// <summary>
    /// entering_name starts the game-over texts fading; entering_name_show turns on the OnGUI
    /// drawing once they are gone.
    /// </summary>
    private static bool entering_name = false;
    private static bool entering_name_show = false;
    private static string stringToEdit = "Player";
    /// <summary>
    /// Shared alpha of the name-entry GUI; Update raises and lowers it at 2 per second, so each
    /// fade takes about half a second.
    /// </summary>
    private static Color editableColor = new Color(1, 1, 1, 0);

    /// <summary>
    /// Set in Start and read by the static GameOver, so that method depends on Start having run on
    /// some instance.
    /// </summary>
    private static HSCore hscore;
    private static GameObject tap_here_collider;

    // Gets called On Awake
    void Awake()
    {
        // NewGame needs the scene objects it finds by name to exist already, which is why it runs
        // from Awake.
        NewGame();
        SetCameraSize();
    }
	
    /// <summary>
    /// The nested ifs form a priority list: skip_name, then entering_name, fade_out, fade_in,
    /// ExitGameOver, GameOver, and finally normal play; only the first matching branch runs, and
    /// the alpha clamps at the end run every frame.
    /// </summary>
    void Update()
    {
        // Time.deltaTime is added before any branch, so the round time keeps counting during
        // pauses, fades and the game-over screen.
        this_round_time += Time.deltaTime;

        // While skip_name is false the round is still running; the else branch at the bottom
        // handles posting and leaving.
        if (skip_name == false)
        {
            if (entering_name == true)
            {
                // The trigger flag of the continue area is false only while the name is being
                // entered; the play branch sets it back to true on every frame.
                tap_here_collider.GetComponent<BoxCollider2D>().isTrigger = false;

                // The game-over texts lose 2 alpha per second, so they vanish in about half a
                // second before the name field appears.
                GameCore.GUIGameOverScore.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                GameCore.GUIGameOverScoreShadowA.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                GameCore.GUIGameOverScoreShadowB.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                GameCore.GUINewRecord.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                GameCore.GUIGameOver.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                // The clamp at the end of Update sets this alpha to exactly 0 once it goes below,
                // so the test stays true on the following frames.
                if (GameCore.GUIGameOverScore.renderer.material.color.a <= 0)
                {
                    entering_name_show = true;

                    if (editableColor.a < 1)
                    {
                        // Alpha rises by 2 per second and is snapped to 1 once it reaches it, so
                        // OnGUI never draws it above full opacity.
                        editableColor += new Color(0, 0, 0, 2) * Time.deltaTime;
                    }
                    else
                    {
                        editableColor = new Color(1, 1, 1, 1);
                    }

                    // Only a single touch counts; with two or more fingers down the tap is
                    // ignored.
                    if (Input.touchCount == 1)
                    {
                        // The touch position becomes a Vector3 with z 0; with the orthographic
                        // camera set up in SetCameraSize, only x and y matter here.
                        Vector3 mouse_pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                        Vector2 os_mouse_pos = new Vector2(mouse_pos.x, mouse_pos.y);

                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            // OverlapPoint returns one collider or null, so the tap counts only
                            // when that collider is the continue area's own collider.
                            if (tap_here_collider.collider2D == Physics2D.OverlapPoint(os_mouse_pos))
                            {
                                skip_name = true;
								AudioSource.PlayClipAtPoint(GameCore.ClickSound, new Vector3(0, 0, 0), 0.8f);
                            }
                        }
                    }
                }
            }
            else
            {
                // Restored here every frame so that the continue area acts as a trigger again
                // outside name entry.
                tap_here_collider.GetComponent<BoxCollider2D>().isTrigger = true;

                // When fade_out is set the black cover gains 2 alpha per second and the menu loads
                // as soon as it is fully opaque, after about half a second.
                if (fade_out == true)
                {
                    GameCore.black_between_levels.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                    if (GameCore.black_between_levels.renderer.material.color.a >= 1)
                    {
                        Application.LoadLevel("menu");
                    }
                }
                else
                {
                    // NewGame starts the black cover opaque, so each round begins with this
                    // half-second reveal before any play logic runs.
                    if (fade_in == true)
                    {
                        GameCore.black_between_levels.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                        if (GameCore.black_between_levels.renderer.material.color.a <= 0)
                        {
                            fade_in = false;
                        }
                    }
                    else
                    {
                        // ExitGameOver is set by the game-over tap when there is no connection;
                        // its branch fades out and returns to the menu.
                        if (GameCore.ExitGameOver == false)
                        {
                            if (GameCore.GameOver == false)
                            {
                                // Escape toggles pause in both directions, unlike the pause button
                                // below, which only pauses.
                                if (Input.GetKeyDown(KeyCode.Escape))
                                {
                                    MakePause();
                                }

                                // game score check
                                GameCore.CheckScore();

                                // Retry is offered only in the input phase, when the sequence is
                                // not being shown, no success screen is up and no replay is
                                // queued.
                                if (GameCore.level_memorize == false && GameCore.level_success == false && GameCore.level_repeat == false)
                                {
                                    if (Input.touchCount == 1)
                                    {
                                        Vector3 mouse_pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                                        Vector2 os_mouse_pos = new Vector2(mouse_pos.x, mouse_pos.y);

                                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                                        {
                                            // The retry and pause buttons are tested in turn, so a
                                            // tap that hits retry never reaches the pause test.
                                            if (GameCore.GUIRetry.collider2D == Physics2D.OverlapPoint(os_mouse_pos))
                                            {
                                                // retry
                                                if (GameCore.level_memorize == false)
                                                {
                                                    // Each retry costs a life and needs at least one, so
                                                    // with 2 lives a retry leaves 1 and with 0 lives
                                                    // nothing happens.
                                                    if (GameCore.lifes > 0)
                                                    {
                                                        GameCore.lifes--;
                                                        GameCore.level_memorize = true;
                                                        GameCore.level_current = 0;
                                                        GameCore.level_needs = 0;
                                                        GameCore.level_repeat = true;
                                                        // The wait before the replay shrinks with the level:
                                                        // at level 6 it is 1.2 - 5 x 0.02 = 1.1 seconds.
                                                        GameCore.timer = 1.2f - (GameCore.level - 1) * 0.02f;

                                                        AudioSource.PlayClipAtPoint(GameCore.ClickSound, new Vector3(0, 0, 0), 0.8f);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The pause button only enters pause; leaving pause
                                                // goes through Escape or other calls to MakePause.
                                                if (GameCore.GUIPause.collider2D == Physics2D.OverlapPoint(os_mouse_pos))
                                                {
                                                    if (GameCore.GamePause == false)
                                                    {
                                                        // go pause
                                                        MakePause();
                                                        AudioSource.PlayClipAtPoint(GameCore.ClickSound, new Vector3(0, 0, 0), 0.8f);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // During memorize, success or replay only the pause button
                                    // reacts to touches.
                                    if (Input.touchCount == 1)
                                    {
                                        Vector3 mouse_pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                                        Vector2 os_mouse_pos = new Vector2(mouse_pos.x, mouse_pos.y);

                                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                                        {
                                            if (GameCore.GUIPause.collider2D == Physics2D.OverlapPoint(os_mouse_pos))
                                            {
                                                if (GameCore.GamePause == false)
                                                {
                                                    // go pause
                                                    MakePause();
                                                    AudioSource.PlayClipAtPoint(GameCore.ClickSound, new Vector3(0, 0, 0), 0.8f);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The three countdowns stop while paused, and each is lowered only
                                // while positive.
                                if (GameCore.GamePause == false)
                                {
                                    if (GameCore.timer_for_input > 0)
                                    {
                                        GameCore.timer_for_input -= Time.deltaTime;
                                    }
                                    else
                                    {
                                        // Snapping to exactly 0 matters because the success sound
                                        // below waits for the value to equal 0; a negative
                                        // leftover would never match.
                                        GameCore.timer_for_input = 0;
                                    }

                                    if (GameCore.timer_for_success > 0)
                                    {
                                        GameCore.timer_for_success -= Time.deltaTime;
                                    }
                                    else
                                    {
                                        GameCore.timer_for_success = 0;
                                    }

                                    if (GameCore.timer_for_success_sound > 0)
                                    {
                                        GameCore.timer_for_success_sound -= Time.deltaTime;
                                    }
                                    else
                                    {
                                        GameCore.timer_for_success_sound = 0;
                                    }
                                }

                                // This check runs even while paused, but the countdown it waits
                                // for only moves when not paused.
                                if (GameCore.timer_for_success_sound == 0)
                                {
                                    if (GameCore.success_sound == true)
                                    {
                                        GameCore.success_sound = false;
                                        AudioSource.PlayClipAtPoint(GameCore.SuccessSound, new Vector3(0, 0, 0), 0.5f);
                                    }
                                }

                                // All phase changes and sequence timing are frozen while paused;
                                // only the pause overlay fades in the else branch.
                                if (GameCore.GamePause == false)
                                {
                                    if (GameCore.level_success == false)
                                    {
                                        if (GameCore.level_memorize == true)
                                        {
                                            // Memorize phase: the banner fades in while pads are
                                            // lit one by one, each time the timer below runs out.
                                            DisplayMemorize();

                                            // level_needs counts pads already shown; once it
                                            // reaches level the memorize phase ends in the else
                                            // branch.
                                            if (GameCore.level_needs < GameCore.level)
                                            {
                                                GameCore.timer -= Time.deltaTime;

                                                if (GameCore.timer <= 0)
                                                {
                                                    // Random mode shortens the gap by 0.03 per level,
                                                    // floored at 0.5: level 5 gives 0.68 seconds and
                                                    // level 12 would give 0.47, raised to 0.5.
                                                    if (GameCore.game_mode == 0) // only in random mode
                                                    {
                                                        GameCore.timer = 0.8f - (GameCore.level - 1) * 0.03f;
                                                        if (GameCore.timer < 0.5f)
                                                        {
                                                            GameCore.timer = 0.5f;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Sequential mode shortens twice as fast: level 3
                                                        // gives 0.8 - 2 x 0.06 = 0.68 and from level 6 on
                                                        // the floor of 0.5 applies.
                                                        GameCore.timer = 0.8f - (GameCore.level - 1) * 0.06f;
                                                        if (GameCore.timer < 0.5f)
                                                        {
                                                            GameCore.timer = 0.5f;
                                                        }
                                                    }

                                                    // show Next
                                                    if (GameCore.game_mode == 0) // only in random mode
                                                    {
                                                        // In random mode a new colour is drawn and appended
                                                        // for each step; on a retry (level_repeat) the
                                                        // stored sequence is replayed instead.
                                                        if (GameCore.level_repeat == false)
                                                        {
                                                            GameCore.level_needs++;

                                                            // Counting up before drawing means that lighting the
                                                            // last pad of the level sets a short 0.5-second
                                                            // input delay.
                                                            if (GameCore.level_needs == GameCore.level)
                                                            {
                                                                GameCore.timer_for_input = 0.5f;
                                                            }

                                                            // A colour is rejected only when the last three
                                                            // stored digits all equal it, so no colour appears
                                                            // more than three times in a row: with memory 0122 a
                                                            // 2 is accepted, giving 01222, and after that a 2 is
                                                            // drawn again.
                                                            bool same = false;
                                                            int newcolor = UnityEngine.Random.Range(0, 4);
                                                            do
                                                            {
                                                                newcolor = UnityEngine.Random.Range(0, 4);
                                                                same = false;

                                                                if (GameCore.level_memory.Length > 2)
                                                                {
                                                                    if (newcolor.ToString() == GameCore.level_memory[GameCore.level_memory.Length - 1].ToString())
                                                                    {
                                                                        if (newcolor.ToString() == GameCore.level_memory[GameCore.level_memory.Length - 2].ToString())
                                                                        {
                                                                            if (newcolor.ToString() == GameCore.level_memory[GameCore.level_memory.Length - 3].ToString())
                                                                            {
                                                                                same = true;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            } while (same);

                                                            // make colors
                                                            if (newcolor == 0)
                                                            {
                                                                // Digit codes map 0 to red, 1 to yellow, 2 to blue
                                                                // and 3 to green; each pad's behaviour on activation
                                                                // lives in its Pad component.
                                                                GameCore.RedPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (newcolor == 1)
                                                            {
                                                                GameCore.YellowPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (newcolor == 2)
                                                            {
                                                                GameCore.BluePad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (newcolor == 3)
                                                            {
                                                                GameCore.GreenPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }

                                                            // The sequence is kept as a string of digit
                                                            // characters, so level 3 might store "213".
                                                            GameCore.level_memory += newcolor.ToString();
                                                        }
                                                        else
                                                        {
                                                            // Replay reads the digit at level_needs before it is
                                                            // incremented, so replay starts at index 0 after a
                                                            // retry resets level_needs.
                                                            if (GameCore.level_memory[GameCore.level_needs].ToString() == "0")
                                                            {
                                                                GameCore.RedPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (GameCore.level_memory[GameCore.level_needs].ToString() == "1")
                                                            {
                                                                GameCore.YellowPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (GameCore.level_memory[GameCore.level_needs].ToString() == "2")
                                                            {
                                                                GameCore.BluePad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }
                                                            else if (GameCore.level_memory[GameCore.level_needs].ToString() == "3")
                                                            {
                                                                GameCore.GreenPad.gameObject.GetComponent<Pad>().ActivePad();
                                                            }

                                                            GameCore.level_needs++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Sequential mode never draws colours here; it
                                                        // replays level_memory, which NewGame or the success
                                                        // branch has already filled with level digits.
                                                        if (GameCore.level_memory[GameCore.level_needs].ToString() == "0")
                                                        {
                                                            GameCore.RedPad.gameObject.GetComponent<Pad>().ActivePad();
                                                        }
                                                        else if (GameCore.level_memory[GameCore.level_needs].ToString() == "1")
                                                        {
                                                            GameCore.YellowPad.gameObject.GetComponent<Pad>().ActivePad();
                                                        }
                                                        else if (GameCore.level_memory[GameCore.level_needs].ToString() == "2")
                                                        {
                                                            GameCore.BluePad.gameObject.GetComponent<Pad>().ActivePad();
                                                        }
                                                        else if (GameCore.level_memory[GameCore.level_needs].ToString() == "3")
                                                        {
                                                            GameCore.GreenPad.gameObject.GetComponent<Pad>().ActivePad();
                                                        }

                                                        GameCore.level_needs++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Ends memorize: the replay flag is cleared and
                                                // level_current starts at 0 for the player's input.
                                                GameCore.level_memorize = false;
                                                GameCore.level_repeat = false;
                                                GameCore.level_current = 0;
                                            }
                                        }
                                        else
                                        {
                                            // Input phase: level_current is advanced outside this
                                            // method, and reaching level counts as success.
                                            DisplayProgress();

                                            // check if success
                                            if (GameCore.level_current == GameCore.level)
                                            {
                                                // The success screen runs for 2 seconds, counted
                                                // down by timer_for_success, before the next
                                                // memorize phase may start.
                                                GameCore.level_success = true;
                                                GameCore.timer_for_success = 2.0f;
                                                GameCore.level++;
                                                GameCore.level_memorize = true;

                                                GameCore.level_current = 0;
                                                GameCore.level_needs = 0;

                                                // The finished sequence is saved and level_memory
                                                // emptied, so random mode builds a wholly new
                                                // sequence for the next level.
                                                GameCore.level_memory_last = GameCore.level_memory;
                                                GameCore.level_memory = string.Empty;

                                                hscore.GetConection();

                                                // add life
                                                if (GameCore.lifes < 3)
                                                {
                                                    // One life comes back per completed level, up to 3:
                                                    // with 2 lives the player gets 3, and with 3 nothing
                                                    // changes.
                                                    GameCore.lifes++;
                                                }

                                                // only in sequential mode
                                                if (GameCore.game_mode == 1)
                                                {
                                                    // Sequential mode carries the old sequence forward
                                                    // and adds one colour, using the same rule that
                                                    // stops a fourth repeat in a row.
                                                    bool same = false;
                                                    int newcolor = UnityEngine.Random.Range(0, 4);
                                                    do
                                                    {
                                                        newcolor = UnityEngine.Random.Range(0, 4);
                                                        same = false;

                                                        if (GameCore.level_memory_last.Length > 2)
                                                        {
                                                            if (newcolor.ToString() == GameCore.level_memory_last[GameCore.level_memory_last.Length - 1].ToString())
                                                            {
                                                                if (newcolor.ToString() == GameCore.level_memory_last[GameCore.level_memory_last.Length - 2].ToString())
                                                                {
                                                                    if (newcolor.ToString() == GameCore.level_memory_last[GameCore.level_memory_last.Length - 3].ToString())
                                                                    {
                                                                        same = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    } while (same);

                                                    // Example: finishing level 3 with "012" leaves level
                                                    // at 4 and level_memory at "012" plus one new digit,
                                                    // such as "0123".
                                                    GameCore.level_memory = GameCore.level_memory_last + newcolor.ToString();
                                                }

                                                // The success sound plays once this 0.07-second
                                                // countdown reaches exactly 0 in the check above.
                                                GameCore.timer_for_success_sound = 0.07f;
                                                GameCore.success_sound = true;

                                                // add score
                                                if (GameCore.level_have_errors == true)
                                                {
                                                    // A level with errors breaks the streak and clears
                                                    // the bonus text, so the success screen shows no
                                                    // +score.
                                                    GameCore.level_last_success = false;
                                                    GameCore.level_last_wins = 0;

                                                    GameCore.GUILevelPlus.gameObject.GetComponent<TextMesh>().text = string.Empty;
                                                    GameCore.GUILevelPlusShadowA.gameObject.GetComponent<TextMesh>().text = string.Empty;
                                                    GameCore.GUILevelPlusShadowB.gameObject.GetComponent<TextMesh>().text = string.Empty;
                                                }
                                                else
                                                {
                                                    GameCore.level_last_success = true;
                                                    // The bonus comes from level_combo_price at an index
                                                    // that GameCore.ClampIndex derives from the current
                                                    // streak and the array length.
                                                    GameCore.AddScore(GameCore.level_combo_price[(int)GameCore.ClampIndex(GameCore.level_last_wins, GameCore.level_combo_price.Length)]);

                                                    // The bonus is shown as a whole number, so a price
                                                    // of 150.0 is shown as +150 on the label and both
                                                    // shadows.
                                                    string bonus_score = "+" + ((int)GameCore.level_combo_price[(int)GameCore.ClampIndex(GameCore.level_last_wins, GameCore.level_combo_price.Length)]).ToString();
                                                    GameCore.GUILevelPlus.gameObject.GetComponent<TextMesh>().text = bonus_score;
                                                    GameCore.GUILevelPlusShadowA.gameObject.GetComponent<TextMesh>().text = bonus_score;
                                                    GameCore.GUILevelPlusShadowB.gameObject.GetComponent<TextMesh>().text = bonus_score;

                                                    // The streak grows only on clean levels, so the next
                                                    // clean level reads the next entry of the price
                                                    // table.
                                                    GameCore.level_last_wins++;
                                                }

                                                // Reset for the next level; NewGame starts this flag
                                                // as true, and the branch above reads it once per
                                                // completed level.
                                                GameCore.level_have_errors = false;
                                                // This 1-second wait before the first pad of the
                                                // next level only starts counting after the success
                                                // screen ends.
                                                GameCore.timer = 1.0f;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // While level_success is set, DisplaySuccess swaps the
                                        // progress and memorize panels for the success panel.
                                        DisplaySuccess();

                                        // timer_for_success is snapped to 0 by the countdown
                                        // above, so this equality check is reached after about 2
                                        // seconds.
                                        if (GameCore.timer_for_success == 0)
                                        {
                                            GameCore.level_success = false;
                                        }
                                    }

                                    // remove pause black
                                    if (GameCore.PauseBlack.renderer.material.color.a > 0)
                                    {
                                        // The pause overlay loses 4 alpha per second, so from 0.66
                                        // it clears in about 0.17 seconds, then it is snapped to
                                        // 0.
                                        GameCore.PauseBlack.renderer.material.color -= new Color(0, 0, 0, 4) * Time.deltaTime;
                                    }
                                    if (GameCore.PauseBlack.renderer.material.color.a <= 0)
                                    {
                                        GameCore.PauseBlack.renderer.material.color = new Color(1, 1, 1, 0);
                                    }
                                }
                                else
                                {
                                    // show pause black
                                    if (GameCore.PauseBlack.renderer.material.color.a < 0.66f)
                                    {
                                        // While paused the overlay rises at 4 per second and is
                                        // held at exactly 0.66.
                                        GameCore.PauseBlack.renderer.material.color += new Color(0, 0, 0, 4) * Time.deltaTime;
                                    }
                                    if (GameCore.PauseBlack.renderer.material.color.a >= 0.66f)
                                    {
                                        GameCore.PauseBlack.renderer.material.color = new Color(1, 1, 1, 0.66f);
                                    }
                                }
                            }
                            else
                            {
                                // game over logic =============================

                                GameCore.CheckLifes();

                                // Game-over screen: the dark cover rises at 1 alpha per second up
                                // to this limit, taking about 0.75 seconds from 0.
                                float hidden_rate = 0.75f;

                                if (GameCore.BlackOver.renderer.material.color.a < hidden_rate)
                                {
                                    GameCore.BlackOver.renderer.material.color += new Color(0, 0, 0, 1) * Time.deltaTime;
                                }
                                if (GameCore.BlackOver.renderer.material.color.a >= hidden_rate)
                                {
                                    GameCore.BlackOver.renderer.material.color = new Color(1, 1, 1, hidden_rate);
                                }

                                if (GameCore.BlackOver.renderer.material.color.a >= hidden_rate)
                                {
                                    // The game-over title starts only after the cover reaches its
                                    // limit and reaches full opacity in about half a second.
                                    GameCore.GUIGameOver.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;

                                    if (GameCore.GUIGameOver.renderer.material.color.a >= 1)
                                    {
                                        GameCore.GUIGameOver.renderer.material.color = new Color(1, 1, 1, 1);
                                    }

                                    // The new-record label waits until the final score is fully
                                    // shown, and appears only if GameOver set OldRecord_new.
                                    if (GameCore.OldRecord_new == true)
                                    {
                                        if (GameCore.GUIGameOverScore.renderer.material.color.a >= 1)
                                        {
                                            GameCore.GUINewRecord.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                                        }
                                    }

                                    if (GameCore.GUINewRecord.renderer.material.color.a >= 1)
                                    {
                                        GameCore.GUINewRecord.renderer.material.color = new Color(1, 1, 1, 1);
                                    }

                                    // The in-game HUD (buttons, progress text, bar and score)
                                    // fades out at 2 alpha per second while the game-over texts
                                    // come in.
                                    GameCore.GUIPause.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIRetry.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                                    GameCore.GUIProgress.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIProgressShadowA.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIProgressShadowB.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                                    GameCore.GUIProgressBarVoid.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIProgressBarLeft.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIProgressBarCenter.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIProgressBarRight.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                                    GameCore.GUIScore.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIScoreShadowA.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
                                    GameCore.GUIScoreShadowB.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;

                                    if (GameCore.GUIGameOver.renderer.material.color.a >= 1)
                                    {
                                        // Called on every frame once the title is fully shown,
                                        // before the final score fades in.
                                        GameCore.ChechDeadScore();

                                        GameCore.GUIGameOverScore.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                                        GameCore.GUIGameOverScoreShadowA.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                                        GameCore.GUIGameOverScoreShadowB.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;

                                        // A tap is accepted only after the title is fully opaque;
                                        // with a connection it opens name entry, otherwise it goes
                                        // straight to exit.
                                        if (Input.touchCount == 1)
                                        {
                                            if (Input.GetTouch(0).phase == TouchPhase.Began)
                                            {
                                                if (GameCore.has_connection == true)
                                                {
                                                    entering_name = true;
                                                }
                                                else
                                                {
                                                    GameCore.ExitGameOver = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Exit from game over: the texts fade at 1 per second while the black
                            // cover rises at 2 per second, so the menu loads after about half a
                            // second.
                            GameCore.ChechDeadScore();

                            GameCore.GUIGameOverScore.renderer.material.color -= new Color(0, 0, 0, 1) * Time.deltaTime;
                            GameCore.GUIGameOverScoreShadowA.renderer.material.color -= new Color(0, 0, 0, 1) * Time.deltaTime;
                            GameCore.GUIGameOverScoreShadowB.renderer.material.color -= new Color(0, 0, 0, 1) * Time.deltaTime;
                            GameCore.GUINewRecord.renderer.material.color -= new Color(0, 0, 0, 1) * Time.deltaTime;
                            GameCore.GUIGameOver.renderer.material.color -= new Color(0, 0, 0, 1) * Time.deltaTime;

                            GameCore.black_between_levels.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                            if (GameCore.black_between_levels.renderer.material.color.a >= 1)
                            {
                                Application.LoadLevel("menu");
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // entered, to be sure we reach the limit, it can be skip by error when framerate drops
            if (editableColor.a > 0)
            {
                // Fades the name field out at 2 per second while the score is being posted.
                editableColor -= new Color(0, 0, 0, 2) * Time.deltaTime;
            }
            else
            {
                editableColor = new Color(1, 1, 1, 0);
            }

            // we_post_hs is set before posting, so the post is sent once even though this branch
            // runs every frame.
            if (we_post_hs == false)
            {
                we_post_hs = true;

                string gname = "---";
                // Mode 0 is named random, mode 1 sequential, and any other value is sent as ---.
                if (GameCore.game_mode == 0) { gname = "random";}
                if (GameCore.game_mode == 1) { gname = "sequential"; }

                // Sends the name, the score cut to an int, the mode name, the level reached, the
                // round time in whole seconds, the stored hits count and the round number, then
                // asks for the score list.
                hscore.AddScore(GameCore.PlayerName, (int)GameCore.game_score, gname, GameCore.level, (int)this_round_time, PlayerPrefs.GetInt("hits"), GameCore.current_round);
                hscore.GetScores();
            }

            // The black cover rises only after the name field is fully gone, and the waiting scene
            // loads once the cover is opaque.
            if (editableColor.a <= 0)
            {
                GameCore.black_between_levels.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
            }
            if (GameCore.black_between_levels.renderer.material.color.a >= 1)
            {
                Application.LoadLevel("waiting");
            }
        }
        // These clamps run every frame and keep the game-over score alphas within 0 to 1, so each
        // fade starts from a bound instead of an overshoot and the threshold tests flip on the
        // next step.
        if(GameCore.GUIGameOverScore.renderer.material.color.a >= 1)
        {
            GameCore.GUIGameOverScore.renderer.material.color = new Color(1, 1, 1, 1);
        }
        if(GameCore.GUIGameOverScoreShadowA.renderer.material.color.a >= 1)
        {
            GameCore.GUIGameOverScoreShadowA.renderer.material.color = new Color(1, 1, 1, 1);
        }
        if(GameCore.GUIGameOverScoreShadowB.renderer.material.color.a >= 1)
        {
            GameCore.GUIGameOverScoreShadowB.renderer.material.color = new Color(1, 1, 1, 1);
        }

        if(GameCore.GUIGameOverScore.renderer.material.color.a <= 0)
        {
            GameCore.GUIGameOverScore.renderer.material.color = new Color(1, 1, 1, 0);
        }
        if(GameCore.GUIGameOverScoreShadowA.renderer.material.color.a <= 0)
        {
            GameCore.GUIGameOverScoreShadowA.renderer.material.color = new Color(1, 1, 1, 0);
        }
        if(GameCore.GUIGameOverScoreShadowB.renderer.material.color.a <= 0)
        {
            GameCore.GUIGameOverScoreShadowB.renderer.material.color = new Color(1, 1, 1, 0);
        }
    }

	/// <summary>
	/// Resets all round state and rebinds GameCore to this scene's objects; it must run before the
	/// first Update because Update reads these references without checks.
	/// </summary>
	public static void NewGame() {
		// A first run stores Player as the default name, and the line after the if reads the
		// stored name back in either case.
		if (PlayerPrefs.HasKey ("playername")) {
			GameCore.PlayerName = PlayerPrefs.GetString ("playername");
		} else {
			PlayerPrefs.SetString ("playername", "Player");
		}
		GameCore.PlayerName = PlayerPrefs.GetString ("playername");

		// rounds
		GameCore.count_of_rounds++;
		// The round count is saved to PlayerPrefs, while current_round is only kept in memory and
		// is sent with the score post.
		PlayerPrefs.SetInt ("count_of_rounds", GameCore.count_of_rounds);
		GameCore.current_round++;

		// These flags are static and may keep values from an earlier scene, so each one used by
		// Update is reset here.
		fade_in = true;
		fade_out = false;

		// Must run before the localScale lines below, which multiply by the CameraScale that this
		// call sets.
		SetCameraSize ();

		stringToEdit = GameCore.PlayerName;
		entering_name = false;
		entering_name_show = false;

		// The high-score fields and the round timer restart for each new round.
		this_round_time = 0;

		GameCore.hs_success = false;
		GameCore.hs_str = string.Empty;
		GameCore.hs_wait = 0;

		// Basic settings
		GameCore.lifes = 3;

		// The first pad appears after 1.6 seconds of memorize time, counted only once the fade-in
		// ends.
		GameCore.timer = 1.6f;
		GameCore.timer_for_input = 0.0f;

		GameCore.game_score = 0;
		GameCore.game_score_need = 0;
		GameCore.game_score_need_max = 0;

		GameCore.game_score_current = 0;

		GameCore.dead_game_score_need_max = 0;
		GameCore.dead_game_score_need = 0;
		GameCore.dead_game_score_current = 0;
		GameCore.dead_game_score = 0;

		// If memory_mode is "random" we should set our start memory to empty
		GameCore.level_needs = 0;
		GameCore.level_current = 0;

		// Random mode starts at level 1 with an empty sequence that the memorize phase fills;
		// sequential mode starts at level 3 with three digits already drawn.
		if (GameCore.game_mode == 0) {
			// random mode
			GameCore.level_memory = string.Empty;
			GameCore.level = 1;
		} else {
			// sequential mode
			GameCore.level_memory = string.Empty;
			GameCore.level = 3;
			for (int i = 0; i < 3; i++) {
				// Three digits from 0 to 3, such as "203", drawn without the repeat check used
				// later.
				GameCore.level_memory += UnityEngine.Random.Range (0, 4).ToString ();
			}
		}


		// pause variables
		GameCore.GamePause = false;

		// game over variables
		GameCore.GameOver = false;
		GameCore.ExitGameOver = false;

		// memory variables
		GameCore.level_repeat = false;
			
		// hiscores variables
		we_post_hs = false;

		// standart variables
		GameCore.level_memorize = true;
		// Clearing skip_name and hiding editableColor keeps the name UI and the score post from
		// carrying over into this round.
		skip_name = false;
		editableColor = new Color(1, 1, 1, 0);

		// success variables
		GameCore.level_success = false;
		GameCore.level_last_success = false;
		// Starting true means the first completed level counts as having errors unless other code
		// clears the flag first.
		GameCore.level_have_errors = true;
		GameCore.level_last_wins = 0;

		// menu buttons
		tap_here_collider = GameObject.Find ("tap_here_collider");

		// GameObject.Find returns only active objects, and null otherwise, so every name below
		// must be an active object in the scene or the renderer access that follows will throw.
		GameCore.GUIGameOver = GameObject.Find ("game_over");
		GameCore.GUINewRecord = GameObject.Find ("new_record");
		GameCore.GUIGameOver.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUINewRecord.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.Background = GameObject.Find ("background");

		GameCore.BlackOver = GameObject.Find ("black_game_over");
		GameCore.BlackOver.renderer.material.color = new Color (1, 1, 1, 0);
		// Full-screen covers are scaled to the screen size times CameraScale: a 1280 x 720 screen
		// with scale 2 gives 2560 x 1440.
		GameCore.BlackOver.transform.localScale = new Vector3 (Screen.width * GameCore.CameraScale, Screen.height * GameCore.CameraScale, 1);
		
		GameCore.GUISuccess = GameObject.Find ("gui_good");
		GameCore.GUIBlackSuccess = GameObject.Find ("gui_black_success");
		GameCore.GUISuccess.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIBlackSuccess.renderer.material.color = new Color (1, 1, 1, 0);
        GameCore.GUIBlackSuccess.transform.localScale = new Vector3(Screen.width * GameCore.CameraScale, Screen.height * GameCore.CameraScale, 1);

		GameCore.GUILevelPlus = GameObject.Find ("gui_level_plus");
		GameCore.GUILevelPlusShadowA = GameObject.Find ("gui_level_plus_shadow_a");
		GameCore.GUILevelPlusShadowB = GameObject.Find ("gui_level_plus_shadow_b");

		GameCore.GUIGameOverScore = GameObject.Find ("gameover_score");
		GameCore.GUIGameOverScoreShadowA = GameObject.Find ("gameover_score_shadow_a");
		GameCore.GUIGameOverScoreShadowB = GameObject.Find ("gameover_score_shadow_b");

		GameCore.GUIGameOverScore.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIGameOverScoreShadowA.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIGameOverScoreShadowB.renderer.material.color = new Color (1, 1, 1, 0);
						
		GameCore.GUIGameOverScore.gameObject.GetComponent<TextMesh>().text = string.Empty;
		GameCore.GUIGameOverScoreShadowA.gameObject.GetComponent<TextMesh>().text = string.Empty;
		GameCore.GUIGameOverScoreShadowB.gameObject.GetComponent<TextMesh>().text = string.Empty;

		GameCore.GUILevelPlus.gameObject.GetComponent<TextMesh>().text = string.Empty;
		GameCore.GUILevelPlusShadowA.gameObject.GetComponent<TextMesh>().text = string.Empty;
		GameCore.GUILevelPlusShadowB.gameObject.GetComponent<TextMesh>().text = string.Empty;

		GameCore.black_between_levels = GameObject.Find ("black_between_levels");
		// The black cover between levels starts fully opaque; the fade_in branch of Update clears
		// it.
		GameCore.black_between_levels.renderer.material.color = new Color (1, 1, 1, 1);
		GameCore.black_between_levels.transform.localScale = new Vector3 (Screen.width * GameCore.CameraScale, Screen.height * GameCore.CameraScale, 1);

		GameCore.GUIScore = GameObject.Find ("gui_score");
		GameCore.GUIScoreShadowA = GameObject.Find ("gui_score_shadow_a");
		GameCore.GUIScoreShadowB = GameObject.Find ("gui_score_shadow_b");

		GameCore.GUIProgress = GameObject.Find ("gui_progress");
		GameCore.GUIProgressShadowA = GameObject.Find ("gui_progress_shadow_a");
		GameCore.GUIProgressShadowB = GameObject.Find ("gui_progress_shadow_b");

		GameCore.GUIProgressBarVoid = GameObject.Find ("gui_progressbar_void");
		GameCore.GUIProgressBarLeft = GameObject.Find ("gui_progressbar_left");
		GameCore.GUIProgressBarCenter = GameObject.Find ("gui_progressbar_center");
		GameCore.GUIProgressBarRight = GameObject.Find ("gui_progressbar_right");

		GameCore.GUIProgress.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIProgressShadowA.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIProgressShadowB.renderer.material.color = new Color (1, 1, 1, 0);

		GameCore.GUIProgressBarVoid.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIProgressBarLeft.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIProgressBarCenter.renderer.material.color = new Color (1, 1, 1, 0);
		GameCore.GUIProgressBarRight.renderer.material.color = new Color (1, 1, 1, 0);

		GameCore.GUIMemorize = GameObject.Find ("gui_memorize");

		GameCore.GUIRetry = GameObject.Find ("gui_retry");
		GameCore.GUIPause = GameObject.Find ("gui_pause");

		// Index 0 holds the object named life3 and index 2 the object named life1; all three start
		// fully visible.
		GameCore.GUILife[0] = GameObject.Find ("life3");
		GameCore.GUILife[1] = GameObject.Find ("life2");
		GameCore.GUILife[2] = GameObject.Find ("life1");

		for (int i = 0; i < 3; i++) {
			GameCore.GUILife[i].renderer.material.color = new Color(1, 1, 1, 1);
		}
		
		// pads
		
		GameCore.RedPad = GameObject.Find ("pad_red");
		GameCore.RedPadHover = GameObject.Find ("pad_red_hover");
		GameCore.RedPadShadow = GameObject.Find ("pad_red_shadow");

		GameCore.BluePad = GameObject.Find ("pad_blue");
		GameCore.BluePadHover = GameObject.Find ("pad_blue_hover");
		GameCore.BluePadShadow = GameObject.Find ("pad_blue_shadow");

		GameCore.GreenPad = GameObject.Find ("pad_green");
		GameCore.GreenPadHover = GameObject.Find ("pad_green_hover");
		GameCore.GreenPadShadow = GameObject.Find ("pad_green_shadow");

		GameCore.YellowPad = GameObject.Find ("pad_yellow");
		GameCore.YellowPadHover = GameObject.Find ("pad_yellow_hover");
		GameCore.YellowPadShadow = GameObject.Find ("pad_yellow_shadow");

		// The sound files are numbered red 0, blue 1, green 2, yellow 3, which differs from the
		// digit codes Update uses for pads, where 1 is yellow and 3 is green.
		GameCore.RedPadSound = Resources.Load ("Sounds/pad0") as AudioClip;
		GameCore.BluePadSound = Resources.Load ("Sounds/pad1") as AudioClip;
		GameCore.GreenPadSound = Resources.Load ("Sounds/pad2") as AudioClip;
		GameCore.YellowPadSound = Resources.Load ("Sounds/pad3") as AudioClip;

		GameCore.ErrorSound = Resources.Load ("Sounds/error") as AudioClip;
		GameCore.SuccessSound = Resources.Load ("Sounds/success") as AudioClip;
		GameCore.GameOverSound = Resources.Load ("Sounds/over") as AudioClip;
		GameCore.ClickSound = Resources.Load ("Sounds/click") as AudioClip;

		// Cleared so the new-record label stays hidden unless GameOver beats the stored record.
		GameCore.OldRecord_new = false;

		// pause variables
		GameCore.PauseBlack = GameObject.Find("gui_pause_black");
		GameCore.PauseBlack.renderer.material.color = new Color(1, 1, 1, 0); 
        GameCore.PauseBlack.transform.localScale = new Vector3(Screen.width * GameCore.CameraScale, Screen.height * GameCore.CameraScale, 1);

		// Runs after all GUI objects are bound, since the whole method up to here prepares the
		// state it works with.
		GameCore.CheckScore ();
	}
	
    // SET CAMERA SIZE
	public static void SetCameraSize()
	{
		// position
		Camera.main.transform.rotation = Quaternion.identity;
		// The camera is placed at the origin, facing forward, 100 units back, and switched to
		// orthographic so world units map linearly to pixels.
		Camera.main.transform.position = new Vector3 (0, 0, -100f);
		Camera.main.camera.orthographic = true;

        // Smaller screens get a larger scale: height 320 gives 4, 720 gives 2 and 1080 gives 1.
        if (Screen.height < 400) { GameCore.CameraScale = 4; }
        else
        {
            if (Screen.height < 800) { GameCore.CameraScale = 2; }
            else
            {
                GameCore.CameraScale = 1;
            }
        }

        // The half-height covers the screen height times P2U times the scale: 720 pixels at scale
        // 2 give 720 x P2U and 1080 at scale 1 give 540 x P2U.
        Camera.main.orthographicSize = 0.5f * Screen.height * GameCore.P2U * GameCore.CameraScale;
    }

    /// <summary>
    /// One of three crossfade methods: each fades the other panels out at 2 alpha per second and
    /// fades its own in only once those have reached 0.
    /// </summary>
    public static void DisplaySuccess()
    {
        // The progress shadows fade at a quarter of the label's rate, matching the lower alpha
        // they are given in DisplayProgress.
        if (GameCore.GUIProgress.renderer.material.color.a > 0)
        {
            GameCore.GUIProgress.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressShadowA.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
            GameCore.GUIProgressShadowB.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;

            GameCore.GUIProgressBarVoid.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarLeft.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarCenter.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarRight.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
        }
        else
        {
            GameCore.GUIProgress.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressShadowA.renderer.material.color = new Color(0, 0, 0, 0);
            GameCore.GUIProgressShadowB.renderer.material.color = new Color(0, 0, 0, 0);

            GameCore.GUIProgressBarVoid.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 0);
        }

        if (GameCore.GUIMemorize.renderer.material.color.a > 0)
        {
            GameCore.GUIMemorize.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
        }
        else
        {
            GameCore.GUIMemorize.renderer.material.color = new Color(1, 1, 1, 0);
        }

        // The success panel waits until both the progress and memorize panels are fully
        // transparent.
        if (GameCore.GUISuccess.renderer.material.color.a < 1)
        {
            if (GameCore.GUIProgress.renderer.material.color.a <= 0)
            {
                if (GameCore.GUIMemorize.renderer.material.color.a <= 0)
                {
                    GameCore.GUISuccess.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                    // The dark backing rises at 0.66 per second while the label rises at 2, so
                    // when the label reaches 1 after half a second the backing is at 0.33, where
                    // it is then held.
                    GameCore.GUIBlackSuccess.renderer.material.color += new Color(0, 0, 0, 0.66f) * Time.deltaTime;

                    GameCore.GUILevelPlus.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                    GameCore.GUILevelPlusShadowA.renderer.material.color += new Color(0, 0, 0, 0.5f) * Time.deltaTime;
                    GameCore.GUILevelPlusShadowB.renderer.material.color += new Color(0, 0, 0, 0.5f) * Time.deltaTime;
                }
            }
        }
        else
        {
            // The success panel, bonus text and shadows are held at their final values once the
            // label reaches full opacity.
            GameCore.GUISuccess.renderer.material.color = new Color(1, 1, 1, 1);
            GameCore.GUIBlackSuccess.renderer.material.color = new Color(1, 1, 1, 0.33f);

            GameCore.GUILevelPlus.renderer.material.color = new Color(1, 1, 1, 1);
            GameCore.GUILevelPlusShadowA.renderer.material.color = new Color(1, 1, 1, 1);
            GameCore.GUILevelPlusShadowB.renderer.material.color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Runs during memorize: the success and progress panels fade out, then the memorize banner
    /// fades in.
    /// </summary>
    public static void DisplayMemorize()
    {
        if (GameCore.GUISuccess.renderer.material.color.a > 0)
        {
            GameCore.GUISuccess.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIBlackSuccess.renderer.material.color -= new Color(0, 0, 0, 0.66f) * Time.deltaTime;

            GameCore.GUILevelPlus.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUILevelPlusShadowA.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
            GameCore.GUILevelPlusShadowB.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
        }
        else
        {
            GameCore.GUISuccess.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIBlackSuccess.renderer.material.color = new Color(1, 1, 1, 0);

            GameCore.GUILevelPlus.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUILevelPlusShadowA.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUILevelPlusShadowB.renderer.material.color = new Color(1, 1, 1, 0);
        }

        if (GameCore.GUIProgress.renderer.material.color.a > 0)
        {
            GameCore.GUIProgress.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressShadowA.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
            GameCore.GUIProgressShadowB.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;

            GameCore.GUIProgressBarVoid.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarLeft.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarCenter.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIProgressBarRight.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
        }
        else
        {
            GameCore.GUIProgress.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressShadowA.renderer.material.color = new Color(0, 0, 0, 0);
            GameCore.GUIProgressShadowB.renderer.material.color = new Color(0, 0, 0, 0);

            GameCore.GUIProgressBarVoid.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 0);
        }

        // The banner is held at full opacity after reaching 1 and only rises once both other
        // panels are at 0.
        if (GameCore.GUIMemorize.renderer.material.color.a < 1)
        {
            if (GameCore.GUISuccess.renderer.material.color.a <= 0)
            {
                if (GameCore.GUIProgress.renderer.material.color.a <= 0)
                {
                    GameCore.GUIMemorize.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                }
            }
        }
        else
        {
            GameCore.GUIMemorize.renderer.material.color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Runs during input: the memorize and success panels fade out, then the progress label and the
    /// empty bar fade in, and the filled bar appears once the player has entered a pad.
    /// </summary>
    public static void DisplayProgress()
    {
        if (GameCore.GUIMemorize.renderer.material.color.a > 0)
        {
            GameCore.GUIMemorize.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
        }
        else
        {
            GameCore.GUIMemorize.renderer.material.color = new Color(1, 1, 1, 0);
        }

        if (GameCore.GUISuccess.renderer.material.color.a > 0)
        {
            GameCore.GUISuccess.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUIBlackSuccess.renderer.material.color -= new Color(0, 0, 0, 0.66f) * Time.deltaTime;
            GameCore.GUILevelPlus.renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
            GameCore.GUILevelPlusShadowA.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
            GameCore.GUILevelPlusShadowB.renderer.material.color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
        }
        else
        {
            GameCore.GUISuccess.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIBlackSuccess.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUILevelPlus.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUILevelPlusShadowA.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUILevelPlusShadowB.renderer.material.color = new Color(1, 1, 1, 0);
        }

        // The progress label rises at 2 per second and its shadows at 0.5, so in half a second
        // they reach 1 and 0.25, the values held below.
        if (GameCore.GUIProgress.renderer.material.color.a < 1)
        {
            if (GameCore.GUIMemorize.renderer.material.color.a <= 0)
            {
                if (GameCore.GUISuccess.renderer.material.color.a <= 0)
                {
                    GameCore.GUIProgress.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                    GameCore.GUIProgressShadowA.renderer.material.color += new Color(0, 0, 0, 0.5f) * Time.deltaTime;
                    GameCore.GUIProgressShadowB.renderer.material.color += new Color(0, 0, 0, 0.5f) * Time.deltaTime;

                    GameCore.GUIProgressBarVoid.renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
                }
            }
        }
        else
        {
            GameCore.GUIProgress.renderer.material.color = new Color(1, 1, 1, 1);
            // The shadows are black at alpha 0.25, which matches where their slower fade-in stops.
            GameCore.GUIProgressShadowA.renderer.material.color = new Color(0, 0, 0, 0.25f);
            GameCore.GUIProgressShadowB.renderer.material.color = new Color(0, 0, 0, 0.25f);

            GameCore.GUIProgressBarVoid.renderer.material.color = new Color(1, 1, 1, 1);
        }

        // -------------

        if (GameCore.GUIMemorize.renderer.material.color.a <= 0)
        {
            if (GameCore.GUISuccess.renderer.material.color.a <= 0)
            {
                // The filled bar is hidden until level_current is above 0, so it shows only after
                // the first correct input of the level.
                if (GameCore.level_current > 0)
                {
                    if (GameCore.GUIProgressBarCenter.renderer.material.color.a < 1)
                    {
                        // The filled bar fades in at 4 per second, about a quarter of a second,
                        // once the other panels are gone.
                        GameCore.GUIProgressBarLeft.renderer.material.color += new Color(0, 0, 0, 4) * Time.deltaTime;
                        GameCore.GUIProgressBarCenter.renderer.material.color += new Color(0, 0, 0, 4) * Time.deltaTime;
                        GameCore.GUIProgressBarRight.renderer.material.color += new Color(0, 0, 0, 4) * Time.deltaTime;
                    }
                    else
                    {
                        GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 1);
                        GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 1);
                        GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 1);
                    }
                }
                else
                {
                    GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 0);
                    GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 0);
                    GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 0);
                }
            }
            else
            {
                GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 0);
                GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 0);
                GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 0);
            }
        }
        else
        {
            GameCore.GUIProgressBarLeft.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarCenter.renderer.material.color = new Color(1, 1, 1, 0);
            GameCore.GUIProgressBarRight.renderer.material.color = new Color(1, 1, 1, 0);
        }
    }

	/// <summary>
	/// Sets the static flag that the fade_out branch of Update reads; it does nothing until that
	/// branch is reached, not during name entry.
	/// </summary>
	public static void MakeFadeOut()
	{
        fade_out = true;
	}

    /// <summary>
    /// A toggle: calling it twice leaves pause as it was.
    /// </summary>
    public static void MakePause()
    {
        GameCore.GamePause = !GameCore.GamePause;
    }

    /// <summary>
    /// Switches Update into its game-over branch and updates the stored record; it uses the static
    /// hscore, so Start must have run first.
    /// </summary>
    public static void GameOver()
    {
        hscore.GetConection();

        AudioSource.PlayClipAtPoint(GameCore.GameOverSound, new Vector3(0, 0, 0), 1.0f);
        GameCore.GameOver = true;

        // The final score is handed over as a float before the record check below.
        GameCore.AddDeadScore((float)GameCore.game_score);

        // The record is compared and saved as an int, so a score of 120.9 is stored as 120 and
        // beats a record of 119 but not one of 120.
        if ((int)GameCore.game_score > GameCore.OldRecord)
        {
            GameCore.OldRecord = GameCore.game_score;
            GameCore.OldRecord_new = true;
            PlayerPrefs.SetInt("record", (int)(GameCore.game_score));
        }
    }
	
}
