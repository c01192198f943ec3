/*
 * Runs the in-game UI: Escape or the buttons pause and resume, the sound button toggles the
 * MusicObj audio and MainMenu.IsMusic, and restart or back load scenes. Every frame the static
 * timer counts down from 30, and once it reaches zero while the game is neither over nor paused
 * the add-ons panel is shown; AddonCntroller sets the timer back to 30 when that panel closes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class GamePlayUiController : MonoBehaviour
{
	public GameObject pausePanel;
	public GameObject GameOverPanel;
	public GameObject musicClip;
	public GameObject addonsPanel;
	public static float timer;
	public Sprite PlaySprite;
	public Sprite PauseSprite;
	private GameObject musicObj;
	public AudioClip tapBtnSound;
	void Start ()
	{
		timer = 30f;
        // timeScale is global and survives a scene load, so a restart from the pause panel, where
        // it is 0, would otherwise stay frozen.
        Time.timeScale = 1f;
        AppController.isGamePaused = false;
        musicObj = GameObject.Find("MusicObj");
		if (MainMenu.IsMusic) {
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PlaySprite;
			musicObj.GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PauseSprite;
			musicObj.GetComponent<AudioSource> ().Stop ();
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (pausePanel.activeSelf) {
				ResumeGame ();
			} else {
				PauseGame ();
			}
		}
        addOnsPanel();
        // The timer keeps dropping below zero while the panel is up; with timeScale at 0 deltaTime
        // is 0, so paused time does not count.
        timer -= Time.deltaTime;
    }

    public void MusicController ()
    {
        AudioSource.PlayClipAtPoint(tapBtnSound, transform.position);
        if (MainMenu.IsMusic) {
			musicObj.GetComponent<AudioSource> ().Stop ();
			MainMenu.IsMusic = false;
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PauseSprite;
		} else {
			musicObj.GetComponent<AudioSource> ().Play ();
			MainMenu.IsMusic = true;
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PlaySprite;
		}
	}

	public void PauseGame ()
	{
		// The panel shows at once, but time stops only one second later through pauseGame.
		Invoke ("pauseGame", 1f);
		pausePanel.SetActive (true);
		AppController.isGamePaused = true;
		AudioSource.PlayClipAtPoint (tapBtnSound, transform.position);
	}

	public void ResumeGame ()
	{
		AudioSource.PlayClipAtPoint (tapBtnSound, transform.position);
		// Cancels the pending pauseGame, so a resume within that second does not freeze play
		// afterwards.
		CancelInvoke ();
		Time.timeScale = 1;
		pausePanel.SetActive (false);
		AppController.isGamePaused = false;
	}

	public void RestartGame ()
	{
		AudioSource.PlayClipAtPoint (tapBtnSound, transform.position);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void BackGame ()
	{
		AudioSource.PlayClipAtPoint (tapBtnSound, transform.position);
		SceneManager.LoadScene (1);
	}

	void pauseGame ()
	{
		AudioSource.PlayClipAtPoint (tapBtnSound, transform.position);
		Time.timeScale = 0;
	}
    void addOnsPanel()
    {
        // Checked every frame, so the panel is re-activated each frame while all three conditions
        // hold.
        if(timer <=0 && !AppController.IsgameOver && !AppController.isGamePaused)
        {
            addonsPanel.SetActive(true);
        }
    }
}
