/*
 * Holds the game's shared state in static fields, along with the per-frame routines that turn it
 * into the on-screen score, level progress bar and life icons. Scoring has two stages: AddScore
 * adds to game_score at once and queues the same amount in game_score_need, which CheckScore
 * drains each frame into game_score_current so the shown number counts up. AddDeadScore and
 * ChechDeadScore do the same for the game-over total. AddLevel moves the progress target and
 * CheckScore eases the bar toward it. CheckScore also calls CheckLifes, so the lives animate only
 * while the game is neither paused nor over.
 */
using UnityEngine;

public class GameCore : MonoBehaviour {
	public static string PlayerName = "Player";
	
	//Leader board
	public static string hs_str = string.Empty;
	public static bool hs_success = false;
	public static float hs_wait = 0;
	public static bool try_connection = false;
	public static bool has_connection = false;
	
	//Score
	public static double MAXGAMESCORE = 2147483648;
	public static double DANGERSCORE = 21476;
	public static double OldRecord = 0;
	public static bool OldRecord_new = false;
	public static bool GameOver = false;
	public static bool ExitGameOver = false;
	
	//Variables
	public static float CameraScale = 1;
	public static float P2U = 0.01f; //Pixel to unit
	public static float U2P = 100; //Unit to pixel
	public static Vector3 mouse = Vector3.zero;
	public static int current_round = 0;
	public static int rate_hits = 0;
	public static int count_of_rounds = 0;
	public static bool is_rated = false;
	
	//Backgrounds
	public static GameObject Background;
	public static GameObject BlackOver;
	
	public static GameObject GUIGameOver = null;
	public static GameObject GUINewRecord = null;
	public static GameObject black_between_levels = null;
	
	public static GameObject GUISuccess = null;
	public static GameObject GUIBlackSuccess = null;
	public static GameObject GUIMemorize = null;
	public static GameObject GUIRetry = null;
	public static GameObject GUIPause = null;
	
	public static GameObject GUIGameOverScore;
	public static GameObject GUIGameOverScoreShadowA;
	public static GameObject GUIGameOverScoreShadowB;
	
	public static GameObject GUIScore;
	public static GameObject GUIScoreShadowA;
	public static GameObject GUIScoreShadowB;
	
	public static GameObject GUILevelPlus;
	public static GameObject GUILevelPlusShadowA;
	public static GameObject GUILevelPlusShadowB;
	
	public static GameObject GUIProgress;
	public static GameObject GUIProgressShadowA;
	public static GameObject GUIProgressShadowB;
	
	public static GameObject GUIProgressBarVoid;
	public static GameObject GUIProgressBarLeft;
	public static GameObject GUIProgressBarCenter;
	public static GameObject GUIProgressBarRight;
	
	public static GameObject PauseBlack;
	
	//Pads
	public static GameObject RedPad;
	public static GameObject RedPadHover;
	public static GameObject RedPadShadow;
	
	public static GameObject BluePad;
	public static GameObject BluePadHover;
	public static GameObject BluePadShadow;
	
	public static GameObject GreenPad;
	public static GameObject GreenPadHover;
	public static GameObject GreenPadShadow;
	
	public static GameObject YellowPad;
	public static GameObject YellowPadHover;
	public static GameObject YellowPadShadow;
	
	//Sounds
	public static AudioClip RedPadSound;
	public static AudioClip BluePadSound;
	public static AudioClip GreenPadSound;
	public static AudioClip YellowPadSound;
	public static AudioClip ErrorSound;
	public static AudioClip SuccessSound;
	public static AudioClip ClickSound;
	public static AudioClip GameOverSound;
	
	//GUIs
	public static GameObject[] GUILife = new GameObject[3];
	/// <summary>
	/// Spare lives, from 3 down to 0; DestroyLife at 0 ends the game instead of going below zero.
	/// </summary>
	public static int lifes = 3;
	
	public static bool GamePause = false;
	public static float timer = 1;
	public static float timer_for_input = 0;
	public static float timer_for_success = 0;
	public static float timer_for_success_sound = 0;
	public static bool success_sound = false;
	
	//Now score
	public static float game_mode = 1;
	/// <summary>
	/// game_score is the real total; game_score_need is the part not yet shown, game_score_need_max
	/// sets the count-up speed, and game_score_current is the value on screen.
	/// </summary>
	public static double game_score = 0;
	public static double game_score_need = 0;
	public static double game_score_need_max = 0;
	public static double game_score_current = 0;
	
	//Dead score
	public static double dead_game_score = 0;
	public static double dead_game_score_need = 0;
	public static double dead_game_score_need_max = 0;
	public static double dead_game_score_current = 0;
	
	//Now levels
	public static float level_progress = 0;
	public static float level_progress_need = 0;
	public static float level_progress_need_max = 0;
	public static float level_progress_current = 0;
	public static float level_progress_finish = 0;
	public static int level = 1;
	public static int level_needs = 0;
	public static int level_current = 0;
	public static string level_memory_last = string.Empty;
	public static string level_memory = string.Empty;
	public static bool level_repeat = false;
	public static bool level_memorize = true;
	public static bool level_success = false;
	public static bool level_last_success = false;
	public static bool level_have_errors = false;
	public static int level_last_wins = 0;
	/// <summary>
	/// Ten entries, so any index into this table must stay within 0..9.
	/// </summary>
	public static float[] level_combo_price = new float[] {
		100,
		150,
		200,
		250,
		500,
		1000,
		2000,
		3000,
		5000,
		10000
	};
	
	/// <summary>
	/// The max is seeded with the whole need when the queue was idle, and otherwise grows by score,
	/// so an award made during a count-up raises the speed. Example: need 0 plus 100 gives need 100
	/// and max 100; adding 50 before it drains gives need 150 and max 150.
	/// </summary>
	public static void AddScore(float score) {
		game_score_need += score;
		if(game_score_need_max == 0) {
			game_score_need_max = game_score_need;
		} else {
			game_score_need_max += score;
		}
		
		game_score += score;
	}
	
	/// <summary>
	/// Queues the game-over total the same way AddScore queues the live score.
	/// </summary>
	public static void AddDeadScore(float score) {
		dead_game_score_need += score;
		if(dead_game_score_need_max == 0) {
			dead_game_score_need_max = dead_game_score_need;
		} else {
			dead_game_score_need_max += score;
		}
		
		dead_game_score += score;
	}
	
	/// <summary>
	/// Example: with level 4 and level_current rising to 3, the bar target becomes 0.75.
	/// </summary>
	public static void AddLevel() {
		level_current++;
		level_progress_need = (float)(level_current) / level;
	}
	
	public static void CheckScore() {
		// 2147483648 is one past int.MaxValue; above it the score and its queue are zeroed and the
		// game ends.
		if(game_score > MAXGAMESCORE) { //MAX
			game_score = 0;
			game_score_need = 0;
			game_score_need_max = 0;
			game_score_current = 0;
			
			CameraSettings.GameOver();
		}
		
		
		if(!GamePause && !GameOver) {
	        if(game_score_need > 0) {
				// The drain per second is 12*max*(0.2+0.8*need/max)^3: fastest when the queue is
				// full, slowing near the end. Example: max 1000 and need 1000 drain 12000 per
				// second, about 200 in one frame at 60 fps; at need 500 the rate is 12000*0.216 =
				// 2592.
				double need = (12 * game_score_need_max * Mathf.Pow(.2f + .8f * (float)(game_score_need)/(float)(game_score_need_max), 3)) * Time.deltaTime;
				game_score_need -= need;
				game_score_current += need;
	        } else {
				game_score_need = 0;
				game_score_need_max = 0;
				game_score_current = game_score;
			}
			
			// The drain can overshoot below zero, so the shown value snaps to the exact
			// game_score.
			if(game_score_need <= 0) {
				game_score_need = 0;
				game_score_need_max = 0;
				game_score_current = game_score;
			}
			
			if(game_score_need_max <= 0) {
				game_score_need = 0;
				game_score_current = game_score;
			}
			
			// Groups digits with spaces inserted from the left. Example: 1234567 (length 7)
			// becomes 1 234567 after the insert at 1, then 1 234 567 after the insert at 5,
			// because the first space shifted the tail by one.
			string str_game_score_current = ((int)game_score_current).ToString();
			int str_g_s_c_len = str_game_score_current.Length;
			if(str_g_s_c_len >= 4 && str_g_s_c_len <= 6) {
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-3, " ");
			} else 
			if(str_g_s_c_len >= 7 && str_g_s_c_len <= 9) {
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-6, " ");
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-2, " ");
			} else 
			if(str_g_s_c_len >= 10 && str_g_s_c_len <= 12) {
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-9, " ");
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-5, " ");
				str_game_score_current = str_game_score_current.Insert(str_g_s_c_len-1, " ");
			}
			
			GUIScore.gameObject.GetComponent<TextMesh>().text = str_game_score_current;
			GUIScoreShadowA.gameObject.GetComponent<TextMesh>().text = str_game_score_current;
			GUIScoreShadowB.gameObject.GetComponent<TextMesh>().text = str_game_score_current;
			
			string str_level_progress = null;
			
			// While the player repeats, the label shows their count out of level; while
			// memorizing, it shows the previous level as complete, and when level_repeat is set it
			// is left unchanged.
			if(!level_memorize) {
				str_level_progress = level_current.ToString() + " of " + level.ToString();
				GUIProgress.gameObject.GetComponent<TextMesh>().text = str_level_progress;
				GUIProgressShadowA.gameObject.GetComponent<TextMesh>().text = str_level_progress;
				GUIProgressShadowB.gameObject.GetComponent<TextMesh>().text = str_level_progress;
			} else {
				if(!level_repeat) {
					str_level_progress = (level - 1).ToString() + " of " + (level - 1).ToString();
					GUIProgress.gameObject.GetComponent<TextMesh>().text = str_level_progress;
					GUIProgressShadowA.gameObject.GetComponent<TextMesh>().text = str_level_progress;
					GUIProgressShadowB.gameObject.GetComponent<TextMesh>().text = str_level_progress;
				}
			}
			
			// Eases toward the target at 0.1 per second plus five times the remaining gap; once
			// the target is reached, both values snap to level_current/level.
			if(level_progress < level_progress_need) {
				level_progress += (.1f + 5 * (level_progress_need-level_progress)) * Time.deltaTime;
			} else {
				level_progress = (float)(level_current) / level;
				level_progress_need = (float)(level_current) / level;
			}
			// A full bar gives 176 scale steps of 2 pixels each; the right cap is placed
			// 2*scale/U2P units past the center piece.
			level_progress_finish = Mathf.Round(level_progress * 352 / 2);
			GUIProgressBarCenter.transform.localScale = new Vector3(level_progress_finish, 1, 1);
			GUIProgressBarRight.transform.position = new Vector3(GUIProgressBarLeft.transform.position.x + 8 * P2U, GUIProgressBarLeft.transform.position.y, 0);
			GUIProgressBarRight.transform.position = new Vector3(GUIProgressBarCenter.transform.position.x + GUIProgressBarCenter.transform.localScale.x * 2 / GameCore.U2P, GUIProgressBarLeft.transform.position.y, 0);
			
			CheckLifes();
		}
	}
	
	/// <summary>
	/// Runs only while GameOver is set, using the drain curve and digit grouping of CheckScore but
	/// writing to the game-over labels.
	/// </summary>
	public static void ChechDeadScore() {
		if(GameOver) {
	        if(dead_game_score_need > 0) {
				double need = (12 * dead_game_score_need_max * Mathf.Pow(.2f + .8f * (float)(dead_game_score_need)/(float)(dead_game_score_need_max), 3)) * Time.deltaTime;
				dead_game_score_need -= need;
				dead_game_score_current += need;
	        } else {
				dead_game_score_need = 0;
				dead_game_score_need_max = 0;
				dead_game_score_current = dead_game_score;
			}
			
			if(dead_game_score_need <= 0) {
				dead_game_score_need = 0;
				dead_game_score_need_max = 0;
				dead_game_score_current = game_score;
			}
			
			if(dead_game_score_need_max <= 0) {
				dead_game_score_need = 0;
				dead_game_score_current = dead_game_score;
			}
			
			string str_dead_game_score_current = ((int)dead_game_score_current).ToString();
			int str_g_s_c_len = str_dead_game_score_current.Length;
			if(str_g_s_c_len >= 4 && str_g_s_c_len <= 6) {
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-3, " ");
			} else 
			if(str_g_s_c_len >= 7 && str_g_s_c_len <= 9) {
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-6, " ");
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-2, " ");
			} else 
			if(str_g_s_c_len >= 10 && str_g_s_c_len <= 12) {
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-9, " ");
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-5, " ");
				str_dead_game_score_current = str_dead_game_score_current.Insert(str_g_s_c_len-1, " ");
			}
			
			GUIGameOverScore.gameObject.GetComponent<TextMesh>().text = str_dead_game_score_current;
			GUIGameOverScoreShadowA.gameObject.GetComponent<TextMesh>().text = str_dead_game_score_current;
			GUIGameOverScoreShadowB.gameObject.GetComponent<TextMesh>().text = str_dead_game_score_current;
		}
	}
	
	//Lifes
	public static void DestroyLife() {
		// Ignored while paused. With lives left an error only decrements; at 0 it calls
		// CameraSettings.GameOver, so the fourth error ends the game. level_have_errors is set in
		// both cases.
		if(!GamePause) {
			if(lifes == 0) {
				CameraSettings.GameOver();
			} else {
				lifes--;
			}
			
			level_have_errors = true;
		}
	}
	
	/// <summary>
	/// Kept icons fade to full alpha in fixed slots; lost icons fade out at 2 alpha per second
	/// while jittered by a random offset, which makes them shake. Icon 0 is the last to go.
	/// </summary>
	public static void CheckLifes() {
		float shake = 12;
		float posY = 2.74f;
		float posZ = -10;
		
		Vector3 target1 = new Vector3(2, posY, posZ);
		Vector3 target2 = new Vector3(1.6f, posY, posZ);
		Vector3 target3 = new Vector3(1.2f, posY, posZ);
		
		// Both values are whole numbers from -6 to 5 (a value mod 12, minus 6), which become
		// offsets of -0.06 to 0.05 units; all shaking icons share one offset per frame.
		float rand1 = (int)(UnityEngine.Random.value * UnityEngine.Random.value * 999 + 256) % shake - Mathf.Floor(shake / 2);
		float rand2 = (int)(UnityEngine.Random.value * 1000) % shake - Mathf.Floor(shake / 2);
		
		float randX = rand1 / 100f;
		float randY = rand2 / 100f;
		
		if(lifes == 3) {
			for(int i = 0; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a < 1) {
					GUILife[i].renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
				} else {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 1);
				}
			}
			for(int i = 0; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a >= 1) {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 1);
				}
			}
			GUILife[0].transform.position = target1;
			GUILife[1].transform.position = target2;
			GUILife[2].transform.position = target3;
		} else if(lifes == 2) {
			for(int i = 0; i < 2; i++) {
				if(GUILife[i].renderer.material.color.a < 1) {
					GUILife[i].renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
				} else {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 1);
				}
			}
			for(int i = 0; i < 2; i++) {
				if(GUILife[i].renderer.material.color.a >= 1) {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 1);
				}
			}
			if(GUILife[2].renderer.material.color.a > 0) {
				GUILife[2].renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
			} else {
				GUILife[2].renderer.material.color = new Color(1, 1, 1, 0);
			}
			if(GUILife[2].renderer.material.color.a <= 0) {
				GUILife[2].renderer.material.color = new Color(1, 1, 1, 0);
			}
			
			GUILife[0].transform.position = target1;
			GUILife[1].transform.position = target2;
			GUILife[2].transform.position = target3 + new Vector3(randX, randY, 0);
		} else if(lifes == 1) {
			if(GUILife[0].renderer.material.color.a < 1) {
				GUILife[0].renderer.material.color += new Color(0, 0, 0, 2) * Time.deltaTime;
			} else {
				GUILife[0].renderer.material.color = new Color(1, 1, 1, 1);
			}
			if(GUILife[0].renderer.material.color.a >= 1) {
				GUILife[0].renderer.material.color = new Color(1, 1, 1, 1);
			}
			for(int i = 1; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a > 0) {
					GUILife[i].renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
				} else {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 0);
				}
			}
			for(int i = 1; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a <= 0) {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 0);
				}
			}
			
			GUILife[0].transform.position = target1;
			GUILife[1].transform.position = target2 + new Vector3(randX, randY, 0);
			GUILife[2].transform.position = target3 + new Vector3(randX, randY, 0);
		} else {
			for(int i = 0; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a > 0) {
					GUILife[i].renderer.material.color -= new Color(0, 0, 0, 2) * Time.deltaTime;
				} else {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 0);
				}
			}
			for(int i = 0; i < 3; i++) {
				if(GUILife[i].renderer.material.color.a <= 0) {
					GUILife[i].renderer.material.color = new Color(1, 1, 1, 0);
				}
			}
			
			GUILife[0].transform.position = target1 + new Vector3(randX, randY, 0);
			GUILife[1].transform.position = target2 + new Vector3(randX, randY, 0);
			GUILife[2].transform.position = target3 + new Vector3(randX, randY, 0);
		}
	}
	
	public static float ClampIndex(float a, float b) {
		if(a >= b) {
			return b - 1;
		} else if(a < 0) {
			return 0;
		} else {
			return a;
		}
	}
	
	public static void Rate() {
		Application.OpenURL("market://details?id=com.lorlevex.memorypad");
	}
}
