using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes as a player would, each test from an empty world.
static class Play {
	static StringWriter output = new StringWriter();
	public static string Log { get { return output.ToString(); } }

	public static int Count (string text) {
		return Log.Split(text).Length - 1;
	}

	// A scene after the splash gets the AdMob object that the splash keeps.
	public static void Open (int scene) {
		foreach (CBLocation location in Enum.GetValues<CBLocation>()) {
			Chartboost.showInterstitial(location);
			Chartboost.showRewardedVideo(location);
		}
		Console.SetOut(output = new StringWriter());
		Host.Reset();
		Host.build = Scenes.Build;
		MainMenu.IsMusic = true;
		PenSelection.itemCounter = 0;
		if (scene > 0) Load(0);
		Load(scene);
	}

	public static void Load (int scene) {
		SceneManager.LoadScene(scene);
		Run(0.2f);
	}

	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round(seconds * 10); i++) Host.Frame(0.1f);
	}

	public static T Find<T> (string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static void Escape () {
		Input.keys.Add(KeyCode.Escape);
		Host.Frame(0.1f);
		Input.keys.Clear();
		Host.Frame(0.1f);
	}

	// Presses at one point, releases at the other, and gives the striker a frame to start.
	public static GameObject Shoot (Vector3 from, Vector3 to, string striker = "Striker") {
		Input.mousePosition = from;
		Input.mouseButton = true;
		Host.Frame(0.1f);
		Input.mousePosition = to;
		Input.mouseButton = false;
		Run(0.2f);
		return GameObject.Find(striker + "(Clone)");
	}

	public static void Touch (GameObject pen, GameObject other) {
		pen.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	public static void Fall (GameObject pen) {
		pen.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Table"));
	}

	public static GameObject Pen (int index) {
		return GameObject.Find("Pens").transform.GetChild(index).gameObject;
	}

	public static bool Marked (GameObject pen) {
		return pen.transform.GetChild(1).gameObject.activeSelf;
	}
}
