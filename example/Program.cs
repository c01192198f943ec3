// One run as a player plays it, from the splash to a match won against the computer. The host gives
// the input and reports the contacts; the game's code computes the rest.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Host calls this with the build index at the end of each frame that finishes a scene load, so
// every scene is built by Scenes.Build, the first one included.
Host.build = Scenes.Build;
// This only queues index 0, and the first frame that Run executes builds the splash.
SceneManager.LoadScene(0);
Run(3.5f);
Console.WriteLine("> The splash has passed: scene " + Application.loadedLevel);
MainMenu menu = GameObject.Find("Menu").GetComponent<MainMenu>();
menu.PlayGame();
menu.TwoPlayer();
Run(0.5f);
Console.WriteLine("> Two players against the computer: scene " + Application.loadedLevel);
GameObject.Find("1").GetComponent<SelectPenController>().SelectPen();
Run(0.5f);
Console.WriteLine("> Pen 1 picked, the match: scene " + Application.loadedLevel);

GameObject playerPen = GameObject.Find("Pens").transform.GetChild(0).gameObject;
GameObject computerPen = GameObject.Find("ComputerPen1");
// The drag starts half a unit left of the player's pen and 0.3 above it. It then moves a fifth of
// the way toward the computer's pen before the button is let go.
Vector3 behind = playerPen.transform.position + new Vector3(-0.5f, 0.3f, 0);
Input.mousePosition = behind;
Input.mouseButton = true;
Run(0.1f);
Input.mousePosition = behind + (computerPen.transform.position - playerPen.transform.position) * 0.2f;
Run(0.1f);
Input.mouseButton = false;
Run(0.2f);
GameObject striker = GameObject.Find("Striker(Clone)");
Vector2 velocity = striker.GetComponent<Rigidbody2D>().velocity;
Console.WriteLine("> The striker flies at (" + velocity.x + ", " + velocity.y + ") and touches the player's pen");
// The host takes the place of physics here: SendMessage calls OnCollisionEnter2D on each behaviour
// of the pen, with the striker as the other object.
playerPen.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = striker });
Run(3.5f);
Console.WriteLine("> The computer's striker touches its own pen");
computerPen.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("AiStriker(Clone)") });
Run(0.5f);
Console.WriteLine("> The computer's pen falls to the table");
// Child 0 is the pen's collider piece, and the table's collider is the trigger it entered.
computerPen.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter2D", GameObject.Find("Table").GetComponent<Collider2D>());
Run(1.5f);
Transform box = GameObject.Find("GameOverPanel").transform.GetChild(0);
Console.WriteLine("> Won: " + box.GetChild(1).GetComponent<Text>().text + ", " + box.GetChild(2).GetComponent<Text>().text);

static void Run (float seconds) {
	// Runs frames of 0.1 s until the total reaches seconds: Run(0.1f) is exactly one frame, and
	// Run(3.5f) is about 35.
	for (float t = 0; t < seconds; t += 0.1f) Host.Frame(0.1f);
}
