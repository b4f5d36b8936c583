using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

public class LeaderboardTests {
	// Game over, a tap, the name, and the tap that posts it; gives what the name field offered
	// and returns what the waiting and high-score scenes printed.
	static string PostAs(string name, out string offered) {
		Play.ToGameOver();
		Play.Run("tap");
		// Waits until a field appears in GUI.shown, so that what it prefills can be read.
		Play.Until(() => GUI.shown.Any(s => s.StartsWith("field")));
		offered = Play.Shown();
		string output = Play.Run("type " + name, "wait 0.1", "tap tap_here_collider");
		// Joins the output of the typing and posting tap, of the frames until highscores loads,
		// and of 0.6 more seconds in that scene.
		return output + Play.Until(() => Application.loadedLevelName == "highscores") + Play.Run("wait 0.6");
	}

	[Fact]
	public void PostedScoresAreListedBestFirst() {
		using(HttpListener server = Play.Server()) {
			Play.Launch("menu");
			Play.NewGame();
			Play.PlayLevel();
			string offered;
			Assert.Contains("scene waiting", PostAs("ann", out offered));
			string ann = ((int)GameCore.game_score).ToString();
			Assert.Contains("name1 1 \"ann\"", Play.Shown());
			Assert.Contains("score1 1 \"" + ann + "\"", Play.Shown());
			Assert.Equal("ann", PlayerPrefs.GetString("playername"));

			Assert.Contains("scene menu", Play.Run("tap tap_here", "wait 0.6"));
			Play.NewGame();
			Play.PlayLevel();
			// Bob plays two levels, so his score beats ann's and he is listed first.
			Play.PlayLevel();
			PostAs("bob", out offered);
			Assert.Contains("field ann", offered);
			string shown = Play.Shown();
			Assert.Contains("name1 1 \"bob\"", shown);
			Assert.Contains("score1 1 \"" + (int)GameCore.game_score + "\"", shown);
			Assert.Contains("name2 1 \"ann\"", shown);
			Assert.Contains("score2 1 \"" + ann + "\"", shown);
		}
	}

	[Fact]
	public void WaitingWithoutServerFallsBackToTheMenu() {
		Play.NoServer();
		Play.Launch("menu");
		Assert.Contains("scene waiting", Play.Run("wait 0.6", "tap button_ranmode_en", "wait 1"));
		// Counting the first second, the error is absent after 5 seconds in the waiting scene but
		// present by 7.
		Assert.DoesNotContain("  error", Play.Run("wait 4", "show"));
		Assert.Contains("  error 1", Play.Run("wait 2", "show"));
		Assert.Contains("scene menu", Play.Run("tap", "wait 0.6"));
	}

	[Fact]
	public void GameOverTapWithoutConnectionSkipsTheName() {
		Play.NoServer();
		Play.Launch("menu");
		Play.NewGame();
		Play.ToGameOver();
		string output = Play.Run("tap", "wait 1.2", "show");
		Assert.Contains("scene menu", output);
		Assert.DoesNotContain("field", output);
	}
}
