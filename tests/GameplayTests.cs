using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests {
	// The sound each pad plays: red, yellow, blue, green.
	static string[] sounds = { "sound pad0", "sound pad3", "sound pad1", "sound pad2" };

	/// <summary>
	/// Keeps only the pad sounds, in printed order, so other output such as clicks does not spoil
	/// the comparison with the expected sequence.
	/// </summary>
	static string[] Sounds(string output) {
		return Regex.Matches(output, "sound pad[0-3]").Select(m => m.Value).ToArray();
	}

	[Fact]
	public void PadsTappedInOrderWinLevelsAndCombos() {
		Play.NoServer();
		Play.Launch("menu");
		Play.NewGame();
		Assert.Contains("  gui_memorize 1", Play.Run("wait 1", "show"));
		string memory = GameCore.level_memory;
		// Maps each digit of the sequence to its sound, so '2' - '0' = 2 gives "sound pad1". The
		// sounds printed until the repeat phase must be exactly these, in order.
		Assert.Equal(memory.Select(pad => sounds[pad - '0']), Sounds(Play.Until(Play.Repeating)));

		// The first pad is clicked with the mouse and the others are tapped. After 2.5 seconds the
		// score text must read 120 and the progress must read "1 of 3".
		Play.Run("click " + Play.pads[memory[0] - '0'], "wait 2.5");
		string shown = Play.Shown();
		Assert.Contains("gui_score 1 \"120\"", shown);
		Assert.Contains("\"1 of 3\"", shown);
		Play.Run("tap " + Play.pads[memory[1] - '0']);
		Assert.Contains("\"2 of 3\"", Play.Run("wait 0.1", "show"));
		Play.Run("tap " + Play.pads[memory[2] - '0'], "wait 0.6");
		Assert.Contains("  gui_good", Play.Shown());
		// A won level keeps the old three pads as its prefix and adds one, so the sequence grows
		// from three pads to four.
		Assert.Equal(memory, GameCore.level_memory.Substring(0, 3));
		Assert.Equal(4, GameCore.level_memory.Length);

		// Each later flawless level raises the combo bonus, here +100 and then +150.
		Play.PlayLevel();
		Assert.Contains("gui_level_plus 1 \"+100\"", Play.Run("wait 1", "show"));
		Play.PlayLevel();
		Assert.Contains("gui_level_plus 1 \"+150\"", Play.Run("wait 1", "show"));
	}

	[Fact]
	public void WrongPadCostsALifeAndRetryReplaysTheSequence() {
		Play.NoServer();
		Play.Launch("menu");
		Play.NewGame();
		Assert.Contains("sound error", Play.Miss());
		Assert.Equal(2, GameCore.lifes);
		// After the miss, the life1 icon is gone within 0.6 seconds.
		Assert.DoesNotContain("  life1", Play.Run("wait 0.6", "show"));
		Assert.Contains("sound click", Play.Run("tap gui_retry"));
		// The retry tap takes lifes from 2 to 1, and the whole current sequence is then played
		// again.
		Assert.Equal(1, GameCore.lifes);
		Assert.Equal(GameCore.level_memory.Select(pad => sounds[pad - '0']), Sounds(Play.Until(Play.Repeating)));
	}

	[Fact]
	public void PauseResumesAndExitsToTheMenu() {
		Play.NoServer();
		Play.Launch("game");
		Play.Run("wait 1", "key escape", "wait 0.5");
		Assert.True(GameCore.GamePause);
		Assert.Contains("  gui_pause_black 0.66", Play.Shown());
		Play.Run("tap button_resume_en", "wait 0.5");
		Assert.False(GameCore.GamePause);
		Assert.DoesNotContain("gui_pause_black", Play.Shown());
		Play.Run("tap gui_pause", "wait 0.3");
		Assert.True(GameCore.GamePause);
		Assert.Contains("scene menu", Play.Run("tap button_exit_en", "wait 1"));
	}

	[Fact]
	public void GameOverCountsTheScoreAndKeepsTheRecordOverARestart() {
		Play.NoServer();
		Play.Launch("menu");
		Play.NewGame();
		Play.PlayLevel();
		Play.ToGameOver();
		Play.Run("wait 3");
		string shown = Play.Shown();
		Assert.Contains("  game_over 1", shown);
		// One won level followed by the misses ends at 360. Since it is the first score since a
		// fresh launch, it is shown as a new record and saved under "record".
		Assert.Contains("gameover_score 1 \"360\"", shown);
		Assert.Contains("  new_record 1", shown);
		Assert.Equal(360, PlayerPrefs.GetInt("record"));

		// The restart keeps PlayerPrefs, so the same 360 does not beat the saved record and
		// new_record is not shown.
		Play.Launch("splash", true);
		Assert.Contains("scene menu", Play.Run("wait 3.5"));
		Play.NewGame();
		Play.PlayLevel();
		Play.ToGameOver();
		Play.Run("wait 3");
		shown = Play.Shown();
		Assert.Contains("gameover_score 1 \"360\"", shown);
		Assert.DoesNotContain("new_record", shown);
	}

	// From the menu through the high scores; returns what the last tap led to.
	public static string ThroughTheHighScores() {
		// Player.Load is used instead of Play.Launch, so the count_of_rounds the caller set is not
		// reset.
		Player.Load("menu");
		Play.Run("wait 0.6", "tap button_ranmode_en");
		Play.Until(() => Application.loadedLevelName == "highscores");
		return Play.Run("wait 0.6", "tap tap_here", "wait 0.6");
	}

	public static HttpListener ServerWithAScore() {
		HttpListener server = Play.Server();
		new HttpClient().PostAsync(HSCore.URL + "add", new StringContent("name=ann&score=10")).Wait();
		return server;
	}

	[Fact]
	public void RatePromptComesOnRoundsSevenAndTwelveUntilRated() {
		using(HttpListener server = ServerWithAScore()) {
			Play.Launch("menu");
			GameCore.count_of_rounds = 7;
			Assert.Contains("scene rate", ThroughTheHighScores());
			Assert.Contains("scene menu", Play.Run("tap button_later", "wait 1"));

			GameCore.count_of_rounds = 12;
			Assert.Contains("scene rate", ThroughTheHighScores());
			// Unlike the Later tap, nothing leaves the prompt by itself within a second.
			Assert.DoesNotContain("scene menu", Play.Run("wait 1"));
			Assert.Contains("  rate_my_game 1", Play.Shown());
			string output = Play.Run("tap button_rate", "wait 1");
			Assert.Single(Regex.Matches(output, "url market://"));
			Assert.Contains("scene menu", output);

			Play.Launch("splash", true);
			GameCore.count_of_rounds = 17;
			Assert.Contains("scene menu", ThroughTheHighScores());
		}
	}

	[Fact]
	public void ClickOnAMenuButtonWorksAndHovers() {
		Play.NoServer();
		Play.Launch("menu");
		Play.Run("wait 0.6", "click button_ranmode_en", "wait 0.5");
		// A mouse click leaves the button's hover image at alpha 0.6 before the scene changes.
		Assert.Contains("  button_ranmode_en_hover 0.6", Play.Shown());
		Assert.Contains("scene waiting", Play.Run("wait 1"));
	}
}
