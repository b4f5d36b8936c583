/*
 * Checks the ad banner through what the player prints. On the menu the banner appears about five
 * seconds after launch and is destroyed when a game starts. In a game it appears only on a pause
 * and hides again on resume.
 */
using Xunit;

public class AdsTests {
	[Fact]
	public void MenuBannerShowsAfterFiveSeconds() {
		Play.NoServer();
		Play.Launch("menu");
		// The waits of 4.9 and then 0.2 seconds put the banner's appearance between 4.9 and 5.1
		// seconds, and the following second must print nothing new about it.
		Assert.DoesNotContain("banner shown", Play.Run("wait 4.9"));
		Assert.Contains("banner shown", Play.Run("wait 0.2"));
		Assert.DoesNotContain("banner", Play.Run("wait 1"));
		Assert.Contains("banner destroyed", Play.Run("tap button_seqmode_en", "wait 1"));
	}

	[Fact]
	public void GameBannerFollowsThePause() {
		Play.NoServer();
		Play.Launch("game");
		Assert.DoesNotContain("banner shown", Play.Run("wait 1"));
		Assert.Contains("banner shown", Play.Run("key escape", "wait 0.3"));
		Assert.Contains("banner hidden", Play.Run("tap button_resume_en", "wait 0.5"));
	}
}
