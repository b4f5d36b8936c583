/*
 * Pins single game rules by setting GameCore statics directly. It covers the space-grouped score
 * text, the score counting up to its exact value, the lives count, the colour balance of new
 * sequences, the cap on the combo bonus, and the rounds that skip the rate prompt.
 */
using System.Net;
using UnityEngine;
using Xunit;

public class RuleTests {
	static string ScoreText() {
		return GameCore.GUIScore.GetComponent<TextMesh>().text;
	}

	// A game past its fade-in.
	static void InGame() {
		Play.NoServer();
		Play.Launch("game");
		Play.Run("wait 0.6");
	}

	[Theory]
	[InlineData(999, "999")]
	[InlineData(1234, "1 234")]
	[InlineData(1234567, "1 234 567")]
	public void ScoreTextGroupsDigitsByThree(double score, string text) {
		InGame();
		GameCore.game_score = score;
		// One short frame is enough for the text to follow the score that was set.
		Play.Run("wait 0.02");
		Assert.Equal(text, ScoreText());
	}

	[Fact]
	public void ScoreCountsUpAndEndsOnTheExactScore() {
		InGame();
		GameCore.AddScore(1000);
		Play.Run("wait 0.02");
		// Midway the text is neither 0 nor 1 000, because the score counts up instead of jumping.
		Assert.NotEqual("0", ScoreText());
		Assert.NotEqual("1 000", ScoreText());
		GameCore.AddScore(234);
		Play.Run("wait 3");
		Assert.Equal("1 234", ScoreText());
	}

	[Fact]
	public void ThreeSpareLivesAndAWonLevelGivesOneBack() {
		Play.NoServer();
		Play.Launch("menu");
		Play.NewGame();
		Play.PlayLevel();
		// After one won level lifes is 3. Three misses take it to 0 without ending the game, a won
		// level gives one back, and the second miss after that ends it.
		Assert.Equal(3, GameCore.lifes);
		Play.Miss();
		Play.Miss();
		Play.Miss();
		Assert.Equal(0, GameCore.lifes);
		Assert.False(GameCore.GameOver);
		Play.PlayLevel();
		Assert.Equal(1, GameCore.lifes);
		Play.Miss();
		Assert.False(GameCore.GameOver);
		Play.Miss();
		Assert.True(GameCore.GameOver);
	}

	[Fact]
	public void EachPadColourComesAsOften() {
		InGame();
		GameCore.game_mode = 1;
		int[] counts = new int[4];
		for(int i = 0; i < 1000; i++) {
			CameraSettings.NewGame();
			foreach(char pad in GameCore.level_memory) counts[pad - '0']++;
		}
		// A thousand new games of three pads each give 3000 pads, 750 per colour on an even split,
		// and the range 600 to 900 allows for chance.
		Assert.All(counts, count => Assert.InRange(count, 600, 900));
	}

	[Fact]
	public void ComboBonusStaysOnTheLastPricePastTenFlawlessLevels() {
		InGame();
		Play.Until(Play.Repeating);
		GameCore.level_have_errors = false;
		// With eleven flawless wins already, past ten, the bonus stays at its last price of
		// +10000.
		GameCore.level_last_wins = 11;
		Play.PlayLevel();
		Assert.Equal("+10000", GameCore.GUILevelPlus.GetComponent<TextMesh>().text);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(8)]
	public void RatePromptSkipsOtherRounds(int round) {
		using(HttpListener server = GameplayTests.ServerWithAScore()) {
			Play.Launch("menu");
			GameCore.count_of_rounds = round;
			Assert.Contains("scene menu", GameplayTests.ThroughTheHighScores());
		}
	}
}
