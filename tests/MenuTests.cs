/*
 * Drives the splash and menu scenes through Play and checks what a player sees. This covers the
 * timed splash switch, the panels, the ad calls, muting carried into a match, the back key with
 * its rate dialog, achievements unlocked from saved counters and the Play Games sign-in. Each test
 * starts with Play.Open, which resets the host, the captured console log and the static music
 * flag.
 */
using System;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	[Fact]
	public void SplashLoadsTheMenuThreeSecondsAfterItStarts () {
		Play.Open(0);
		// Run rounds 2.9 to 29 frames of 0.1 s, added to the two frames Open already ran, and the
		// splash must still be showing; the next two frames cross the switch to scene 1.
		Play.Run(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Play.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsOpenAndCloseTheirPanels () {
		Play.Open(1);
		MainMenu menu = Play.Find<MainMenu>("Menu");
		(Action open, Action close, GameObject panel)[] panels = {
			(menu.PlayGame, menu.PlayerSelClose, menu.PlayerSelectionPanel),
			(menu.MultiPlayer, menu.PlayerSelCloseMultiPlayer, menu.playerSelMultiPlayer),
			(menu.Help, menu.HelpClose, menu.helpPanel),
			(menu.Achivement, menu.AchivementClose, menu.AchivementPanel),
		};
		foreach ((Action open, Action close, GameObject panel) in panels) {
			open();
			Assert.True(panel.activeSelf);
			close();
			Assert.False(panel.activeSelf);
		}
		Play.Run(0.1f);
		menu.MoreGames();
		// Unity's PlayClipAtPoint names its temporary object One shot audio, so this checks that
		// the tap sound played as a one-shot clip.
		Assert.Same(menu.buttonTapSound, Play.Find<AudioSource>("One shot audio").clip);
		Assert.Contains("MoreGames", Play.Log);
	}

	/// <summary>
	/// Reloads the menu without Open's reset, so ad state and the log carry over between picks. It
	/// presses one button, checks the player count kept in MainMenu.PlayerSelection, then allows
	/// two frames for the scene change.
	/// </summary>
	static void Pick (Action<MainMenu> button, int count, int scene) {
		Play.Load(1);
		button(Play.Find<MainMenu>("Menu"));
		Assert.Equal(count, MainMenu.PlayerSelection);
		Play.Run(0.2f);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void PlayAgainstTheComputerShowsAnAdAndOpensThePenSelection () {
		Play.Open(1);
		Pick(menu => menu.TwoPlayer(), 2, 3);
		Assert.Contains("HandleInterstitialOpened", Play.Log);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Static));
		Pick(menu => menu.ThreePlayer(), 3, 3);
		Assert.Contains("Chartboost interstitial at Static shown", Play.Log);
		Pick(menu => menu.FourPlayer(), 4, 3);
		// Three picks log AdMob's interstitial twice, and by the second pick the Chartboost Static
		// interstitial cached by the first has been shown.
		Assert.Equal(2, Play.Count("AdMob InterstitialAd shown"));
	}

	[Fact]
	public void LocalMultiplayerShowsAnAdAndOpensTheMatch () {
		Play.Open(1);
		Pick(menu => menu.TwoPlayerMultiPlayer(), 2, 6);
		Assert.Contains("HandleInterstitialOpened", Play.Log);
		Pick(menu => menu.ThreePlayerMultiPlayer(), 3, 6);
		Pick(menu => menu.FourPlayerMultiPlayer(), 4, 6);
	}

	[Fact]
	public void MusicSwitchHoldsInTheNextSceneAndSilencesTheSounds () {
		Play.Open(1);
		MainMenu menu = Play.Find<MainMenu>("Menu");
		Assert.True(Play.Find<AudioSource>("MusicObj").isPlaying);
		Assert.Same(menu.PlaySprite, Play.Find<Image>("SoundButton").sprite);
		// Muting stops MusicObj and swaps the button to PauseSprite. After Load(2) the pen's hit
		// and drop sounds spawn only once the match UI turns music back on.
		menu.MusicController();
		Assert.False(Play.Find<AudioSource>("MusicObj").isPlaying);
		Assert.Same(menu.PauseSprite, Play.Find<Image>("SoundButton").sprite);

		Play.Load(2);
		Assert.False(Play.Find<AudioSource>("MusicObj").isPlaying);
		GameObject computerPen = GameObject.Find("ComputerPen1");
		Play.Touch(computerPen, Play.Pen(0));
		Play.Fall(computerPen);
		Assert.Null(GameObject.Find("HitSound(Clone)"));
		Assert.Null(GameObject.Find("DropSound(Clone)"));
		Play.Find<GamePlayUiController>("UI").MusicController();
		Assert.True(Play.Find<AudioSource>("MusicObj").isPlaying);
		Play.Touch(computerPen, Play.Pen(0));
		Play.Fall(computerPen);
		Assert.NotNull(GameObject.Find("HitSound(Clone)"));
		Assert.NotNull(GameObject.Find("DropSound(Clone)"));
	}

	[Fact]
	public void BackKeyTogglesTheRateUsDialogUntilRatedThenQuits () {
		Play.Open(1);
		GameObject dialog = Play.Find<MainMenu>("Menu").rateUsDb;
		int quits = 0;
		Application.quitting += () => quits++;
		// Escape holds the key for one frame and releases it the next, so each call is one back
		// press: the first opens the dialog, the second closes it.
		Play.Escape();
		Assert.True(dialog.activeSelf);
		Play.Escape();
		Assert.False(dialog.activeSelf);
		Play.Escape();
		Play.Find<closeDb>("Close").clicked();
		Assert.False(dialog.activeSelf);
		Play.Escape();
		Play.Find<crossRateUsDb>("Cross").isClicked();
		Assert.False(dialog.activeSelf);
		Assert.True(GameObject.Find("MainDialog").activeSelf);
		Assert.Equal(0, quits);

		// Once Rated is 1 the back key quits instead of showing the dialog.
		PlayerPrefs.SetInt("Rated", 1);
		Play.Escape();
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, quits);
		Play.Find<MainMenu>("Menu").CloseGame();
		Assert.Equal(2, quits);
	}

	[Fact]
	public void AchivementsUnlockAfterAHundredMatchesAHundredWinsAndFiveHundredWins () {
		Play.Open(1);
		// At 99, one more match and one more win reach both 100 thresholds, while 500 wins stays
		// out of reach until it is set below.
		PlayerPrefs.SetInt("GamePlayed", 99);
		PlayerPrefs.SetInt("Wins", 99);
		Play.Find<MainMenu>("Menu").Achivement();
		Play.Run(0.1f);
		AchivementController achivements = Play.Find<AchivementController>("AchivementPanel");
		Assert.False(achivements.firstAchivement.interactable);
		Assert.False(achivements.secondAchivement.interactable);

		Play.Load(2);
		// Dropping the computer's pen off the table and waiting 1.5 s ends a match that counts
		// toward both GamePlayed and Wins.
		Play.Fall(GameObject.Find("ComputerPen1"));
		Play.Run(1.5f);
		Play.Load(1);
		Play.Find<MainMenu>("Menu").Achivement();
		Play.Run(0.1f);
		achivements = Play.Find<AchivementController>("AchivementPanel");
		Assert.True(achivements.firstAchivement.interactable);
		Assert.Equal(1, achivements.firstAchivementImage.color.a);
		Assert.True(achivements.secondAchivement.interactable);
		Assert.Equal(1, achivements.secondAchivementImage.color.a);
		Assert.False(achivements.thirdAchivement.interactable);
		Assert.Equal(0.5f, achivements.thirdAchivementImage.color.a);
		PlayerPrefs.SetInt("Wins", 500);
		Play.Run(0.1f);
		Assert.True(achivements.thirdAchivement.interactable);
		Assert.Equal(1, achivements.thirdAchivementImage.color.a);
	}

	[Fact]
	public void AdsAreRequestedAtStartUnlessRemovedAndFallBackToChartboost () {
		Play.Open(0);
		Assert.Contains("HandleAdLoaded event received.", Play.Log);
		Assert.DoesNotContain("HandleAdOpened", Play.Log);
		Assert.Contains("HandleInterstitialLoaded", Play.Log);
		GoogleMobileAdsDemoScript ads = Play.Find<GoogleMobileAdsDemoScript>("AdMob");
		ads.ShowRewardBasedVideo();
		Assert.Contains("AdMob InterstitialAd shown", Play.Log);
		ads.ShowRewardBasedVideo();
		Assert.Contains("Chartboost rewarded video at Default shown", Play.Log);
		// With an empty interstitial id, ShowInterstitial falls back to caching a Chartboost
		// interstitial at GameOver, and a second call shows it.
		ads.inter_ID = "";
		ads.RequestInterstitial();
		ads.ShowInterstitial();
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameOver));
		ads.ShowInterstitial();
		Assert.Contains("Chartboost interstitial at GameOver shown", Play.Log);
		ads.HideAd();
		Assert.Contains("AdMob banner removed", Play.Log);

		Play.Open(1);
		PlayerPrefs.SetInt("RemoveAds", 1);
		Play.Load(0);
		// Open(1) clears the log and loads the splash once, which gives one banner load; reloading
		// the splash with RemoveAds set adds none, so the count stays 1.
		Assert.Equal(1, Play.Count("HandleAdLoaded event received."));
	}

	[Fact]
	public void PlayGamesSignInIsAskedAndItsAnswerLogged () {
		Play.Open(1);
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.Contains("IsSignIn False", Play.Log);
		Assert.Contains("Authenticated False", Play.Log);
	}
}
