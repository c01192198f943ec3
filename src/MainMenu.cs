using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;


public class MainMenu : MonoBehaviour {

	public GameObject helpPanel;
	public GameObject PlayerSelectionPanel;
	public GameObject playerSelMultiPlayer;
	public GameObject AchivementPanel;
	public GameObject musicClip;
	public Sprite PlaySprite;
	public Sprite PauseSprite;
	GameObject musicObj;
	public  static int PlayerSelection;
	/// <summary>
	/// Static so the music choice survives scene loads; Start re-applies it each time the menu
	/// opens.
	/// </summary>
	public static bool IsMusic = true;

		public GameObject rateUsDb;
		
		public AudioClip buttonTapSound;

	void Start () {
		// removing the time scale to intial state;
		Time.timeScale = 1;
		musicObj = GameObject.Find ("MusicObj");
		if (IsMusic) {  
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PlaySprite;
			musicObj.GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("SoundButton").GetComponent<Image> ().sprite = PauseSprite;
			musicObj.GetComponent<AudioSource> ().Stop();
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// A missing "Rated" key reads as 0, so a fresh install shows the rate dialog instead
			// of quitting.
			if(PlayerPrefs.GetInt("Rated") == 0)    // not rated yet
			{
				// Back toggles the dialog, so a second press hides it rather than quitting.
				if(rateUsDb.activeSelf)
				{
					rateUsDb.SetActive(false);
				}
				else{
					rateUsDb.SetActive(true);
				}
			}
			else    // if already rated, quit app on back press
			{
				Application.Quit();
			}
		}

				
	}

	// game play with computer 
	public void  PlayGame(){
		PlayerSelectionPanel.SetActive (true);
	} 
	// close the panel to particular menu
	public void PlayerSelClose(){
		PlayerSelectionPanel.SetActive (false);
	}
	// close the panel to particular menu
	public void PlayerSelCloseMultiPlayer(){
		playerSelMultiPlayer.SetActive (false);
	}

	//game play with another player 
	public  void MultiPlayer(){
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		//in  game play with another player, the Panel will be enabled. 
		Debug.Log ("MultiPlayer");
		playerSelMultiPlayer.SetActive (true);

	}
	// go to help panel 
	public  void Help(){
		helpPanel.SetActive (true);

	}
	// close the help panel
	public  void HelpClose(){
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		helpPanel.SetActive (false);

	}
		
	public void MoreGames(){
		
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
			Debug.Log ("MoreGames");
		
	}
		
	// open panel to achivements
	public  void Achivement(){
		
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		AchivementPanel.SetActive (true);
	}
	
	// close the achivement panel
	public void AchivementClose(){
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		AchivementPanel.SetActive (false);
	}
	// enable game play with computer ai for two players
	public void TwoPlayer(){
		// The ad is requested before LoadScene, so it is shown on top of the scene change.
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		// PlayerSelection is static so the loaded scene can read the player count (2 to 4) after
		// this menu object is destroyed.
		PlayerSelection = 2; 
		// Scene index 3 is the match against the computer; the multi-player buttons load 6
		// instead, so both groups must keep matching build indices.
		SceneManager.LoadScene(3);

	}
	// enable game play with computer ai for three players
	public void ThreePlayer(){
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		PlayerSelection = 3; 
		SceneManager.LoadScene(3);
		
	}
	// enable game play with computer ai for four players
	public void FourPlayer(){
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		PlayerSelection = 4; 
		SceneManager.LoadScene(3);
		
	}

	// enable game play with two players.
	public void TwoPlayerMultiPlayer(){
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		PlayerSelection = 2; 
		SceneManager.LoadScene(6);

	}
	// enable game play with three players.
	public void ThreePlayerMultiPlayer(){
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		PlayerSelection = 3; 
		SceneManager.LoadScene(6);
		
	}
	// enable game play with four players.
	public void FourPlayerMultiPlayer(){
		CallAdd();
		AudioSource.PlayClipAtPoint (buttonTapSound, transform.position);
		PlayerSelection = 4;
		SceneManager.LoadScene(6);
		
	}

    
	// music controller for to on/off the background music for all scenes
    public void MusicController() { 
		if (IsMusic) {  
				// The same MusicObj source is started and stopped here and in Start, so the button
				// sprite and IsMusic stay in step.
				musicObj.GetComponent<AudioSource> ().Stop();
				IsMusic = false;
				GameObject.Find("SoundButton").GetComponent<Image>().sprite=PauseSprite;  
		} else {
				musicObj.GetComponent<AudioSource> ().Play ();
				IsMusic = true;
				GameObject.Find("SoundButton").GetComponent<Image>().sprite=PlaySprite;  
		}
	}
		
		// function for closing the game.
    public void CloseGame() { 
			Application.Quit();
	}
	public void CallAdd(){
		// Ads show only while "RemoveAds" is 0, which includes when the key was never set.
		if(PlayerPrefs.GetInt ("RemoveAds") ==0){
			
			// A cached Chartboost interstitial is preferred; without one the AdMob interstitial is
			// shown and a Chartboost one is cached for the next match.
			if (Chartboost.hasInterstitial (CBLocation.Static))
			{
				Chartboost.showInterstitial (CBLocation.Static);
			} else {
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				Debug.Log ("CB Pangay admob int MM");
				Chartboost.cacheInterstitial (CBLocation.Static);
			}
		}
	}
}
