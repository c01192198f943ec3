/*
 * Refreshes the coin and cup labels from PlayerPrefs every frame, and returns to scene 1 on Escape
 * or through GoBack, which also plays a tap sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class selectionManager : MonoBehaviour {
	public Text coinText;
	public Text cupText;
	public AudioClip tapBtnSound;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		coinText.text = PlayerPrefs.GetInt("Coins").ToString();
		cupText.text = PlayerPrefs.GetInt("Wins").ToString();
		if (Input.GetKeyDown("escape"))
			Application.LoadLevel(1);
	}
	public void GoBack()
	{
		AudioSource.PlayClipAtPoint(tapBtnSound,transform.position);
		Application.LoadLevel(1);
	}
}
