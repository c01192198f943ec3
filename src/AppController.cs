using UnityEngine;

public class AppController : MonoBehaviour {
	public static bool IsgameOver;
	public static bool isMusic;
	public static bool isGamePaused;
	public static int gameWinCounter;
}
