/*
 * Polls saved counters every frame and unlocks achievement buttons: once a PlayerPrefs count
 * passes its bar, the matching button becomes interactable and its image turns fully opaque.
 * Nothing here locks them again, so after a bar is passed the same settings are simply reapplied
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchivementController : MonoBehaviour {
	public Button firstAchivement;
	public Image firstAchivementImage;
	public Button secondAchivement;
	public Image secondAchivementImage;
	public Button thirdAchivement;
	public Image thirdAchivementImage;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // GetInt returns 0 for a missing key, so a fresh install leaves everything locked; more
        // than 99 means 100 games played is the first count that unlocks.
        if(PlayerPrefs.GetInt("GamePlayed") > 99)
        {
			firstAchivement.GetComponent<Button>().interactable = true;
			// Rebuilds the colour from its own red, green and blue with alpha 1, so the tint is
			// kept and only the transparency changes.
			firstAchivementImage.GetComponent<Image>().color = new Color(firstAchivementImage.GetComponent<Image>().color.r,firstAchivementImage.GetComponent<Image>().color.g,firstAchivementImage.GetComponent<Image>().color.b,1);
        }

        if(PlayerPrefs.GetInt("Wins") > 99)
        {
			secondAchivement.GetComponent<Button>().interactable = true;
			secondAchivementImage.GetComponent<Image>().color = new Color(secondAchivementImage.GetComponent<Image>().color.r,secondAchivementImage.GetComponent<Image>().color.g,secondAchivementImage.GetComponent<Image>().color.b,1);
        }
        // Reads the same Wins key with a higher bar: more than 499 wins, so 500 wins unlocks
        // the third.
        if(PlayerPrefs.GetInt("Wins") > 499)
        {
           thirdAchivement.GetComponent<Button>().interactable = true;
			thirdAchivementImage.GetComponent<Image>().color = new Color(thirdAchivementImage.GetComponent<Image>().color.r,thirdAchivementImage.GetComponent<Image>().color.g,thirdAchivementImage.GetComponent<Image>().color.b,1);
        }

	
	}
}
