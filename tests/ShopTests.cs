/*
 * Drives the pen shop scene through Play. It checks that the saved coin and cup counts are shown,
 * that a pen opens the match scene chosen by the stored player count, that buying a locked pen
 * spends coins and persists, that the pen row scrolls within bounds, and that the coin dialogs and
 * packs work.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests {
	[Fact]
	public void AnUnlockedPenOpensTheMatchForThePlayerCountAndBackReturnsToTheMenu () {
		Play.Open(3);
		PlayerPrefs.SetInt("Coins", 700);
		PlayerPrefs.SetInt("Wins", 3);
		Play.Run(0.1f);
		Assert.Equal("700", Play.Find<Text>("CoinText").text);
		Assert.Equal("3", Play.Find<Text>("CupText").text);
		// MainMenu.PlayerSelection picks the match scene: 2 players open scene 2, 3 open scene 4
		// and 4 open scene 5.
		foreach ((int count, int scene) in new[] { (2, 2), (3, 4), (4, 5) }) {
			MainMenu.PlayerSelection = count;
			Play.Load(3);
			Play.Find<SelectPenController>("1").SelectPen();
			Play.Run(0.1f);
			Assert.Equal(scene, Application.loadedLevel);
		}
		Play.Load(3);
		Play.Find<selectionManager>("Selection").GoBack();
		Play.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Play.Load(3);
		Play.Escape();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ALockedPenIsBoughtWithEnoughCoinsAndStaysUnlocked () {
		Play.Open(3);
		PlayerPrefs.SetInt("Coins", 1200);
		GameObject pen = GameObject.Find("3");
		pen.GetComponent<SelectPenController>().SelectPen();
		// Pen 3 costs 1000 here: 1200 coins leave 200, its lock overlay (child 0) hides, and the
		// shop stays open instead of starting a match.
		Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
		Assert.False(pen.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(3, Application.loadedLevel);

		GameObject dearer = GameObject.Find("4");
		// With 200 coins left, pen 4 costs too much, so the coins stay, its lock stays and
		// NoCoinPanel shows.
		dearer.GetComponent<SelectPenController>().SelectPen();
		Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
		Assert.True(dearer.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(GameObject.Find("NoCoinPanel").activeSelf);

		Play.Load(3);
		Assert.False(Play.Find<SelectPenController>("3").isPenLocked);
		Assert.False(GameObject.Find("3").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Play.Find<SelectPenController>("4").isPenLocked);
	}

	[Fact]
	public void ArrowsMoveThePenRowOneStepBetweenZeroAndTen () {
		Play.Open(3);
		PenSelection right = Play.Find<PenSelection>("RightArrow");
		// Holding the mouse over the right arrow for one frame and then releasing presses it; the
		// 1.5 s that follow let PenRow settle at lerpPos[1] to two decimals.
		Input.mousePosition = right.transform.position;
		Input.mouseButton = true;
		Play.Run(0.1f);
		Input.mouseButton = false;
		Play.Run(1.5f);
		Assert.Equal(1, PenSelection.itemCounter);
		Assert.Equal(right.lerpPos[1].x, Play.Find<RectTransform>("PenRow").anchoredPosition.x, 2);

		Play.Find<PenSelection>("LeftArrow").RightMove();
		Play.Run(1.5f);
		Assert.Equal(0, PenSelection.itemCounter);
		Assert.Equal(right.lerpPos[0].x, Play.Find<RectTransform>("PenRow").anchoredPosition.x, 2);
		// itemCounter stays between 0 and 10: the left arrow's RightMove at 0 and the right
		// arrow's at 10 leave it unchanged.
		Play.Find<PenSelection>("LeftArrow").RightMove();
		Assert.Equal(0, PenSelection.itemCounter);
		PenSelection.itemCounter = 10;
		right.RightMove();
		Assert.Equal(10, PenSelection.itemCounter);
	}

	[Fact]
	public void CoinDialogsOpenCloseAndTheThreePacksAddCoins () {
		Play.Open(3);
		DailougeManager dialogs = Play.Find<DailougeManager>("Dialogs");
		dialogs.coinPanel.SetActive(true);
		dialogs.closeCoinPanel();
		Assert.False(dialogs.coinPanel.activeSelf);
		dialogs.PurchasePanel();
		Assert.True(dialogs.purchasePanel.activeSelf);
		dialogs.ClosePurchasePanel();
		Assert.False(dialogs.purchasePanel.activeSelf);
		dialogs.PurchaseOne();
		// Running totals of 1000, 6000 and 21000 show that the three packs add 1000, 5000 and
		// 15000 coins.
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		dialogs.PurchaseTwo();
		Assert.Equal(6000, PlayerPrefs.GetInt("Coins"));
		dialogs.PurchaseThree();
		Assert.Equal(21000, PlayerPrefs.GetInt("Coins"));
	}
}
