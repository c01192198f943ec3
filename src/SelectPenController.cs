/*
 * Handles one pen in the shop. A pen is unlocked if its object is named "1" or PlayerPrefs holds a
 * key with its object name or "ALL". Tapping an unlocked pen stores penId in the static
 * seletedPenId, which InstantiatePens reads, and loads a match scene. Tapping a locked pen buys it
 * when enough coins are stored.
 */
using UnityEngine;

public class SelectPenController : MonoBehaviour {
	public GameObject noCoinPanel;
	public int penId;
	public static int seletedPenId;
	public int price;
	public bool isPenLocked = true;
	public AudioClip PenUnlockSound;
	// Use this for initialization
	void Start () {
		Invoke("disableAnimation",2);
		isPenLocked = true;
		if(gameObject.name=="1")
		{
			isPenLocked = false;
			transform.GetChild(0).gameObject.SetActive(false);
		}
		if(PlayerPrefs.HasKey(gameObject.name) || PlayerPrefs.HasKey("ALL"))
		{
			isPenLocked = false;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
		}

	}
	void disableAnimation()
	{
		gameObject.transform.parent.GetComponent<Animator>().enabled = false;
	}
	// Update is called once per frame
	void Update () {

	}
	public void SelectPen()
	{
		if(!isPenLocked)
		{
			seletedPenId = penId;
			// Two players load scene 2, three players load scene 4, and any other count loads
			// scene 5.
			if(MainMenu.PlayerSelection == 2)
				UnityEngine.SceneManagement.SceneManager.LoadScene(2);
			else if (MainMenu.PlayerSelection == 3)
				UnityEngine.SceneManagement.SceneManager.LoadScene(4);
			else 
				UnityEngine.SceneManagement.SceneManager.LoadScene(5);
		}
		else
		{
			if(PlayerPrefs.GetInt("Coins")>=price)
			{
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-price);
				PlayerPrefs.Save();
				// Only the key's presence matters, since Start checks HasKey. A purchase unlocks
				// the pen without selecting it, so a second tap is needed to play.
				PlayerPrefs.SetInt(gameObject.name,0);
				PlayerPrefs.Save();
				isPenLocked = false;
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(false);
				AudioSource.PlayClipAtPoint(PenUnlockSound,transform.position);
			}
			else
			{
				noCoinPanel.SetActive(true);
				Debug.Log(PlayerPrefs.GetInt("Coins"));
			}
		}
	}

}
