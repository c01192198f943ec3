// The host's part: builds each scene by its build index, with only the objects, children and fields
// that the scripts look up or bind. Sprites, clips and materials are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method makes its objects through Make and binds their fields by hand. Helpers return
/// prefabs that Host.Prefab took out of the scene, so those get no Awake or Update; only their
/// clones do.
/// </summary>
public static class Scenes {
	/// <summary>
	/// One blank clip and two blank sprites are shared by every scene and every field that needs
	/// one.
	/// </summary>
	static readonly AudioClip tap = new AudioClip();
	static readonly Sprite play = new Sprite(), pause = new Sprite();
	/// <summary>
	/// One world place for each computer pen, in order; build index 5 uses all three.
	/// </summary>
	static readonly Vector3[] computerPlaces = { new Vector3(3.46f, -0.76f, 0), new Vector3(-2.51f, -0.76f, 0), new Vector3(3.46f, 1.86f, 0) };

	/// <summary>
	/// An index not listed builds nothing, so the scene is empty after that load.
	/// </summary>
	public static void Build (int index) {
		if (index == 0) Splash();
		if (index == 1) Menu();
		if (index == 3) PenShop();
		// Indexes 2, 4 and 5 are single-player matches with 1, 2 and 3 computer pens (index 4
		// gives 4 - 2 = 2). Index 6 is the local multiplayer match, with none.
		if (index == 2 || index == 4 || index == 5) Match(index == 2 ? 1 : index - 2, false);
		if (index == 6) Match(0, true);
	}

	/// <summary>
	/// SetParent keeps world position, so a child made here stays at the world origin, with
	/// localPosition equal to minus its parent's position until that is set. SetActive wakes
	/// nothing yet, since no behaviour is added until after Make returns.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static void Splash () {
		Make("Splash").AddComponent<Splashs>();
		GoogleMobileAdsDemoScript ads = Make("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
		// The ad classes here load with any non-empty unit id and fail with an empty one.
		ads.banner_ID = "banner unit";
		ads.inter_ID = "interstitial unit";
		ads.rewarded_ID = "rewarded unit";
	}

	/// <summary>
	/// The out parameter hands the new music object back to the caller's field. The sound button is
	/// a separate root object with a plain Image.
	/// </summary>
	static void Music (out GameObject music) {
		music = Make("MusicObj");
		music.AddComponent<AudioSource>();
		Make("SoundButton").AddComponent<Image>();
	}

	static void Menu () {
		MainMenu menu = Make("Menu").AddComponent<MainMenu>();
		Music(out menu.musicClip);
		// These panels start inactive, so the behaviour put on the achievement panel below gets no
		// Awake, Start or Update until the panel is shown.
		menu.helpPanel = Make("HelpPanel", null, false);
		menu.PlayerSelectionPanel = Make("PlayerSelectionPanel", null, false);
		menu.playerSelMultiPlayer = Make("MultiPlayerPanel", null, false);
		menu.AchivementPanel = Make("AchivementPanel", null, false);
		menu.rateUsDb = Make("RateUsDialog", null, false);
		menu.PlaySprite = play;
		menu.PauseSprite = pause;
		menu.buttonTapSound = tap;
		AchivementController achivements = menu.AchivementPanel.AddComponent<AchivementController>();
		// Each achievement is a child of the panel, half transparent and not interactable, and its
		// Image comes back through the out field.
		achivements.firstAchivement = Achivement(menu.AchivementPanel, out achivements.firstAchivementImage);
		achivements.secondAchivement = Achivement(menu.AchivementPanel, out achivements.secondAchivementImage);
		achivements.thirdAchivement = Achivement(menu.AchivementPanel, out achivements.thirdAchivementImage);
		// Close and Cross sit under the rate dialog they point at, so they go inactive with it.
		// MainDialog is an inactive root of its own.
		Make("Close", menu.rateUsDb).AddComponent<closeDb>().db = menu.rateUsDb;
		crossRateUsDb cross = Make("Cross", menu.rateUsDb).AddComponent<crossRateUsDb>();
		cross.mainDb = Make("MainDialog", null, false);
		cross.RateUsdb = menu.rateUsDb;
		Make("PlayGames").AddComponent<PSActivate>();
	}

	static Button Achivement (GameObject panel, out Image image) {
		GameObject go = Make("Achivement", panel);
		image = go.AddComponent<Image>();
		image.color = new Color(1, 1, 1, 0.5f);
		Button button = go.AddComponent<Button>();
		button.interactable = false;
		return button;
	}

	static void PenShop () {
		selectionManager selection = Make("Selection").AddComponent<selectionManager>();
		selection.coinText = Make("CoinText").AddComponent<Text>();
		selection.cupText = Make("CupText").AddComponent<Text>();
		selection.tapBtnSound = tap;
		DailougeManager dialogs = Make("Dialogs").AddComponent<DailougeManager>();
		dialogs.coinPanel = Make("NoCoinPanel", null, false);
		dialogs.purchasePanel = Make("PurchasePanel", null, false);
		GameObject row = Make("PenRow");
		row.AddComponent<Animator>();
		// Eleven shop pens are named "1" to "11". penId counts from 0 and the price is 500 per id,
		// so pen "1" costs 0 and pen "11" costs 5000.
		GameObject[] pens = new GameObject[11];
		Vector3[] places = new Vector3[11];
		for (int i = 0; i < pens.Length; i++) {
			pens[i] = Make((i + 1).ToString(), row);
			// Pens sit 3 apart along the row, and the row stays at the origin.
			pens[i].transform.localPosition = new Vector3(3 * i, 0, 0);
			SelectPenController pen = pens[i].AddComponent<SelectPenController>();
			pen.penId = i;
			pen.price = 500 * i;
			pen.noCoinPanel = dialogs.coinPanel;
			pen.PenUnlockSound = tap;
			Make("Lock", pens[i]);
			Make("Price", pens[i]);
			// places[i] is the row position that brings pen i to x = 0. For example, pen "4" (i =
			// 3) sits at 9 in the row, and a row at -9 puts it at 0.
			places[i] = new Vector3(-3 * i, 0, 0);
		}
		Arrow("LeftArrow", false, -5, row, pens, places);
		Arrow("RightArrow", true, 5, row, pens, places);
	}

	/// <summary>
	/// The arrow's default 1 by 1 collider box is centred at (x, -3). Both arrows share the same
	/// row, pens and places arrays.
	/// </summary>
	static void Arrow (string name, bool isRight, float x, GameObject row, GameObject[] pens, Vector3[] places) {
		GameObject go = Make(name);
		go.transform.position = new Vector3(x, -3, 0);
		go.AddComponent<Collider2D>();
		PenSelection arrow = go.AddComponent<PenSelection>();
		arrow.isRight = isRight;
		arrow.objToMove = row;
		arrow.allItemsSet = pens;
		arrow.lerpPos = places;
		arrow.speed = 0.1f;
	}

	static void Match (int computerPens, bool multiplayer) {
		GamePlayUiController ui = Make("UI").AddComponent<GamePlayUiController>();
		Music(out ui.musicClip);
		// Tagged "table"; its collider is what the host passes to a pen piece's OnTriggerEnter2D
		// when the pen falls.
		Make("Table", null, true, "table").AddComponent<Collider2D>();
		GameObject background = Make("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<ChangeBg>().allImages = new[] { new Sprite(), new Sprite(), new Sprite() };
		// The panel is an inactive child of an active parent, so GameObject.Find misses it until
		// it is shown. Box's children are Title, CoinText and CupText, at indexes 0, 1 and 2.
		GameObject panel = Make("GameOverPanel", Make("GameOverPanelParent"), false);
		GameObject box = Make("Box", panel);
		Make("Title", box);
		Make("CoinText", box).AddComponent<Text>();
		Make("CupText", box).AddComponent<Text>();

		GameObject line = Make("Line");
		line.AddComponent<AudioSource>();
		DrawLine draw = line.AddComponent<DrawLine>();
		draw.material = new Material();
		draw.isMultiplayer = multiplayer;
		// One striker prefab serves single play, and Striker1 to Striker4 serve one multiplayer
		// player each.
		draw.striker = Striker("Striker");
		draw.allStrikers = new[] { Striker("Striker1"), Striker("Striker2"), Striker("Striker3"), Striker("Striker4") };

		ui.pausePanel = Make("PausePanel", null, false);
		ui.addonsPanel = Make("AddonPanel", null, false);
		ui.GameOverPanel = panel;
		ui.PlaySprite = play;
		ui.PauseSprite = pause;
		ui.tapBtnSound = tap;
		// The addon controller goes on the UI object itself, so it is found by the name "UI".
		AddonCntroller addons = ui.gameObject.AddComponent<AddonCntroller>();
		addons.addOnPanel = ui.addonsPanel;
		addons.addOns = new GameObject[10];
		for (int i = 0; i < 10; i++) addons.addOns[i] = Host.Prefab(Make("Addon" + (i + 1)));

		InstantiatePens pens = Make("Pens").AddComponent<InstantiatePens>();
		pens.isMultiplayer = multiplayer;
		pens.drawLine = line;
		pens.gameOverPanel = panel;
		// Eleven pen prefabs and one prefab per multiplayer player, all with "penColider" pieces;
		// none of them runs until cloned.
		pens.penArray = new GameObject[11];
		for (int i = 0; i < 11; i++) pens.penArray[i] = Host.Prefab(Pen("Pen" + (i + 1), "penColider"));
		pens.player1 = new[] { Host.Prefab(Pen("Player1", "penColider")) };
		pens.player2 = new[] { Host.Prefab(Pen("Player2", "penColider")) };
		pens.player3 = new[] { Host.Prefab(Pen("Player3", "penColider")) };
		pens.player4 = new[] { Host.Prefab(Pen("Player4", "penColider")) };
		// Computer pens stay live in the scene at their places, with "Finish" pieces. Each
		// AiManager gets its own AiStriker prefab.
		pens.aiPenArray = new GameObject[computerPens];
		for (int i = 0; i < computerPens; i++) {
			pens.aiPenArray[i] = Pen("ComputerPen" + (i + 1), "Finish");
			pens.aiPenArray[i].transform.position = computerPlaces[i];
			pens.aiPenArray[i].AddComponent<AiManager>().stricker = Striker("AiStriker");
		}
		// Each computer pen gets every other computer pen plus a trailing null. With three,
		// ComputerPen1 gets [ComputerPen2, ComputerPen3, null]; with one, just [null].
		foreach (GameObject pen in pens.aiPenArray)
			pen.GetComponent<AiManager>().otherObjects = System.Array.FindAll(pens.aiPenArray, other => other != pen).Append(null).ToArray();
	}

	// A pen: child 0 the collider piece that falls off the table, child 1 the hidden turn marker.
	static GameObject Pen (string name, string pieceTag) {
		GameObject pen = Make(name, null, true, "Pen");
		pen.AddComponent<Animator>().enabled = false;
		pen.AddComponent<Rigidbody2D>();
		SparkOnCollide spark = pen.AddComponent<SparkOnCollide>();
		// Every pen, player's or computer's, gets its own spark and hit-sound prefabs. These are
		// clones of nothing shared.
		spark.spark = Host.Prefab(Make("Spark"));
		spark.hitPen = Sound("HitSound");
		pen.AddComponent<PenStopper>();
		GameObject piece = Make("Piece", pen, true, pieceTag);
		piece.AddComponent<Collider2D>();
		piece.AddComponent<GameOver>().dropSound = Sound("DropSound");
		Make("Marker", pen, false);
		return pen;
	}

	/// <summary>
	/// Makes a prefab AudioSource that holds the shared tap clip.
	/// </summary>
	static GameObject Sound (string name) {
		GameObject sound = Make(name);
		sound.AddComponent<AudioSource>().clip = tap;
		return Host.Prefab(sound);
	}

	static GameObject Striker (string name) {
		GameObject striker = Make(name, null, true, "Striker");
		StrikerController controller = striker.AddComponent<StrikerController>();
		// rb points at the striker's own body, and Instantiate remaps it to the clone's body. The
		// match facts expect the velocity to be the drag times thrust.
		controller.rb = striker.AddComponent<Rigidbody2D>();
		controller.thrust = 2;
		return Host.Prefab(striker);
	}
}
