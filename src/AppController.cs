/*
 * Static game flags and a win counter that outlive scene loads; isMusic reads MainMenu.IsMusic.
 */
using UnityEngine;

public class AppController : MonoBehaviour {
	public static bool IsgameOver;
	public static bool isMusic { get { return MainMenu.IsMusic; } }
	public static bool isGamePaused;
	public static int gameWinCounter;
}
