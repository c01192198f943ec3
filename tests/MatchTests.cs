/*
 * xUnit facts that play scenes by build index. Each fact opens a scene with the Play helper,
 * drives the pointer and keys through Input, lets time pass, reports contacts and falls, then
 * reads objects back by name. Turns are read through Play.Marked and shots through the fired
 * striker's velocity. The game-over result is read through the panel texts and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests {
	/// <summary>
	/// Most drags go from press to release, an offset of (1.5, -1). With the strikers' thrust of 2,
	/// that gives a velocity of (3, -2).
	/// </summary>
	static readonly Vector3 press = new Vector3(-3.5f, 2f, 0), release = new Vector3(-2f, 1f, 0);

	/// <summary>
	/// Box child 1 holds the coin text and child 2 the cup text. Find returns null while the panel
	/// is hidden, so this only works once it shows.
	/// </summary>
	static string Panel (int child) {
		return GameObject.Find("GameOverPanel").transform.GetChild(0).GetChild(child).GetComponent<Text>().text;
	}

	[Fact]
	public void ADragOnThePlayersTurnFiresTheStrikerFromThePressPoint () {
		Play.Open(2);
		Input.mousePosition = press;
		Input.mouseButton = true;
		Play.Run(0.1f);
		Input.mousePosition = new Vector3(0, 0, 0);
		Play.Run(0.1f);
		// While the button is held, the line's first child draws from the press point to the
		// current pointer.
		LineRenderer line = GameObject.Find("Line").transform.GetChild(0).GetComponent<LineRenderer>();
		Assert.Equal(press.x, line.GetPosition(0).x);
		Assert.Equal(0, line.GetPosition(1).x);

		GameObject striker = Play.Shoot(press, release);
		Assert.Equal(press.x, striker.transform.position.x);
		Assert.Equal(press.y, striker.transform.position.y);
		float thrust = striker.GetComponent<StrikerController>().thrust;
		// Worked: (-2 - -3.5) * 2 = 3 and (1 - 2) * 2 = -2, compared to 4 decimal places.
		Assert.Equal((release.x - press.x) * thrust, striker.GetComponent<Rigidbody2D>().velocity.x, 4);
		Assert.Equal((release.y - press.y) * thrust, striker.GetComponent<Rigidbody2D>().velocity.y, 4);
		Assert.True(GameObject.Find("Line").GetComponent<AudioSource>().isPlaying);
		// Once the striker flies, the aiming line's child is gone and the line's AudioSource
		// plays.
		Assert.Equal(0, GameObject.Find("Line").transform.childCount);
		Play.Run(1f);
		// Object's bool conversion gives false once the striker is destroyed, here within a
		// second.
		Assert.False(striker);
	}

	[Fact]
	public void NoShotOffTurnOrAfterTheMatchEnds () {
		Play.Open(2);
		// isturn false blocks a shot. After the only computer pen falls, the match is over and a
		// shot is blocked as well.
		Play.Find<DrawLine>("Line").isturn = false;
		Assert.Null(Play.Shoot(press, release));
		Play.Find<DrawLine>("Line").isturn = true;
		Play.Fall(GameObject.Find("ComputerPen1"));
		Play.Run(1.5f);
		Assert.Null(Play.Shoot(press, release));
	}

	[Fact]
	public void EachComputerPenTakesItsTurnThenThePlayerAgain () {
		Play.Open(4);
		GameObject player = Play.Pen(0), first = GameObject.Find("ComputerPen1"), second = GameObject.Find("ComputerPen2");
		Assert.True(Play.Marked(player));
		// The player's pen is set moving so the check below can see its velocity zeroed when the
		// turn comes back.
		player.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 1);
		GameObject striker = Play.Shoot(press, release);
		Play.Touch(player, striker);
		Assert.False(striker);
		Assert.False(Play.Marked(player));
		Assert.False(Play.Find<DrawLine>("Line").isturn);

		foreach (GameObject computer in new[] { first, second }) {
			// This pins the delays: each computer pen is marked by 2.1 s and has fired by 3.4 s.
			Play.Run(2.1f);
			Assert.True(Play.Marked(computer));
			Assert.Null(GameObject.Find("AiStriker(Clone)"));
			Play.Run(1.3f);
			GameObject shot = GameObject.Find("AiStriker(Clone)");
			Assert.NotEqual(0, shot.GetComponent<Rigidbody2D>().velocity.x);
			Play.Touch(computer, shot);
			Assert.False(Play.Marked(computer));
		}
		Assert.True(Play.Marked(player));
		Assert.True(Play.Find<DrawLine>("Line").isturn);
		Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.x);

		// Two computer pens touching each other make a spark clone.
		Play.Touch(first, second);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
	}

	[Fact]
	public void AComputerPenThatIsGoneIsSkipped () {
		Play.Open(4);
		Play.Fall(GameObject.Find("ComputerPen1"));
		Play.Run(1.5f);
		Play.Touch(Play.Pen(0), Play.Shoot(press, release));
		// With ComputerPen1 gone, ComputerPen2 is marked within 4.1 s of the player's shot, and
		// its hit hands the turn back to the player.
		Play.Run(4.1f);
		GameObject second = GameObject.Find("ComputerPen2");
		Assert.True(Play.Marked(second));
		Play.Run(1.3f);
		Play.Touch(second, GameObject.Find("AiStriker(Clone)"));
		Assert.True(Play.Find<DrawLine>("Line").isturn);
	}

	[Fact]
	public void MatchIsWonWhenNoComputerPenIsLeftAndLostWhenThePlayersPenFalls () {
		// Build index 5 has three computer pens. The panel stays hidden until the last one falls,
		// and the win shows 100 coins and 1 cup.
		Play.Open(5);
		foreach (string name in new[] { "ComputerPen1", "ComputerPen2", "ComputerPen3" }) {
			Assert.False(GameObject.Find("GameOverPanel"));
			Play.Fall(GameObject.Find(name));
			Play.Run(1.1f);
		}
		Assert.Equal("Coins : 100", Panel(1));
		Assert.Equal("Cups : 1", Panel(2));

		// Losing at index 2 clears the player's pens, leaves the totals as they were and keeps
		// Wins at 1.
		Play.Load(2);
		Play.Fall(Play.Pen(0));
		Play.Run(1.1f);
		Assert.Equal(0, GameObject.Find("Pens").transform.childCount);
		Assert.Equal("Coins : 100", Panel(1));
		Assert.Equal("Cups : 1", Panel(2));
		Assert.Equal(1, PlayerPrefs.GetInt("Wins"));
	}

	[Fact]
	public void LocalMultiplayerPassesTheTurnToTheNextLivePenUntilOneIsLeft () {
		// Index 6 is opened with 2, 3 and 4 players, and the last one, with four pens, is the one
		// played on.
		for (int count = 2; count <= 4; count++) {
			MainMenu.PlayerSelection = count;
			Play.Open(6);
			Assert.Equal(count, GameObject.Find("Pens").transform.childCount);
		}
		GameObject[] pens = { Play.Pen(0), Play.Pen(1), Play.Pen(2), Play.Pen(3) };
		Assert.True(Play.Marked(pens[0]));
		Play.Touch(pens[0], Play.Shoot(press, release, "Striker1"));
		Assert.True(Play.Marked(pens[1]));
		// With pen 3 fallen, the turn goes from pen 2 straight to pen 4. When pens 1 and 2 fall as
		// well, the panel shows.
		Play.Fall(pens[2]);
		Play.Run(1.1f);
		Play.Touch(pens[1], Play.Shoot(press, release, "Striker2"));
		Assert.True(Play.Marked(pens[3]));
		Assert.NotNull(Play.Shoot(press, release, "Striker4"));
		Assert.False(GameObject.Find("GameOverPanel"));
		Play.Fall(pens[0]);
		Play.Fall(pens[1]);
		Play.Run(1.1f);
		Assert.True(GameObject.Find("GameOverPanel"));

		// With two players, the panel shows even when both pens fall in the same frame.
		MainMenu.PlayerSelection = 2;
		Play.Open(6);
		Play.Fall(Play.Pen(0));
		Play.Fall(Play.Pen(1));
		Play.Run(1.1f);
		Assert.True(GameObject.Find("GameOverPanel"));
	}

	[Fact]
	public void PauseStopsTimeASecondLaterAndResumeRestartAndBackWork () {
		Play.Open(2);
		GamePlayUiController ui = Play.Find<GamePlayUiController>("UI");
		ui.PauseGame();
		Assert.True(ui.pausePanel.activeSelf);
		// A pause freezes time only after a delay: at 0.5 s timeScale is still 1. Escape closes
		// the panel and cancels the pause, and a second Escape pauses for good within 1.1 s.
		Play.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Play.Escape();
		Assert.False(ui.pausePanel.activeSelf);
		Play.Run(1f);
		Assert.Equal(1, Time.timeScale);
		Play.Escape();
		Play.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		ui.ResumeGame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(ui.pausePanel.activeSelf);
		// Restart reloads index 2 and destroys the old UI, so the old reference tests false. Back
		// then leads to index 1.
		ui.RestartGame();
		Play.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(ui);
		Play.Find<GamePlayUiController>("UI").BackGame();
		Play.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AddOnOfferShowsEveryThirtySecondsWhileNotPaused () {
		Play.Open(2);
		AddonCntroller addons = Play.Find<AddonCntroller>("UI");
		// The offer first shows between 29.5 and 30.5 s, then about 30 s after each close or yes.
		// Each yes brings an addon clone 0.3 to 0.6 s later, inside x -3 to 3 and y -1.25 to 2.
		// The eleventh finds none left and logs No more space.
		Play.Run(29.5f);
		Assert.False(addons.addOnPanel.activeSelf);
		Play.Run(1f);
		Assert.True(addons.addOnPanel.activeSelf);
		addons.closeAddonPanel();
		Play.Run(29.5f);
		Assert.False(addons.addOnPanel.activeSelf);
		for (int i = 1; i <= 11; i++) {
			Play.Run(1f);
			Assert.True(addons.addOnPanel.activeSelf);
			addons.yesAddonPanel();
			Assert.False(addons.addOnPanel.activeSelf);
			Play.Run(0.3f);
			Assert.Null(GameObject.Find("Addon" + i + "(Clone)"));
			Play.Run(0.3f);
			if (i > 10) break;
			Vector3 at = GameObject.Find("Addon" + i + "(Clone)").transform.position;
			Assert.InRange(at.x, -3f, 3f);
			Assert.InRange(at.y, -1.25f, 2f);
			Play.Run(28.9f);
		}
		Assert.Contains("No more space", Play.Log);

		// Pausing before the offer is due keeps it hidden, and a restart starts a new 30 s cycle
		// in the new scene.
		Play.Run(29f);
		Play.Find<GamePlayUiController>("UI").PauseGame();
		Play.Run(2f);
		Assert.False(addons.addOnPanel.activeSelf);
		Play.Find<GamePlayUiController>("UI").RestartGame();
		Play.Run(31f);
		Assert.True(Play.Find<AddonCntroller>("UI").addOnPanel.activeSelf);
	}

	[Fact]
	public void TableBackgroundIsOneOfItsSprites () {
		Play.Open(2);
		// The background's sprite is one of its ChangeBg images.
		Assert.Contains(Play.Find<SpriteRenderer>("Background").sprite, Play.Find<ChangeBg>("Background").allImages);
	}
}
