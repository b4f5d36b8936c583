/*
 * Checks the launch path. The splash reaches the menu between 2.5 and 3.5 seconds and counts each
 * launch in "hits". Each menu button leads to its scene or quits and sets game_mode, and the
 * camera scale follows Screen.height.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void SplashReachesTheMenuAndCountsEachLaunch() {
		Play.NoServer();
		Play.Launch("splash");
		Assert.DoesNotContain("scene menu", Play.Run("wait 2.5"));
		Assert.Contains("scene menu", Play.Run("wait 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("hits"));
		Play.Launch("splash", true);
		Assert.Contains("scene menu", Play.Run("wait 3.5"));
		Assert.Equal(2, PlayerPrefs.GetInt("hits"));
	}

	[Theory]
	[InlineData("button_seqmode_en", "scene game")]
	[InlineData("button_ranmode_en", "scene waiting")]
	[InlineData("button_back_en", "quit")]
	public void EachMenuButtonReachesItsPlace(string button, string place) {
		Play.NoServer();
		Play.Launch("menu");
		GameCore.game_mode = 0;
		Assert.Contains(place, Play.Run("wait 0.6", "tap " + button, "wait 1"));
		Assert.Equal(button == "button_seqmode_en" ? 1 : 0, GameCore.game_mode);
	}

	[Theory]
	[InlineData(399, 4)]
	[InlineData(799, 2)]
	[InlineData(800, 1)]
	public void CameraScaleFollowsTheScreenHeight(int height, float scale) {
		Screen.height = height;
		try {
			Play.Launch("menu");
			Assert.Equal(scale, GameCore.CameraScale);
			// The orthographic size is half the screen height in units of 100 pixels, times the
			// scale; for 399 pixels, 0.5 * 399 * 0.01 * 4 = 7.98.
			Assert.Equal(0.5f * height * 0.01f * scale, Camera.main.orthographicSize, 3);
		} finally {
			// Restores the height of 800 even when an assert fails, so later tests start from the
			// usual screen.
			Screen.height = 800;
		}
	}
}
