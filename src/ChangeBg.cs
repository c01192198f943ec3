/*
 * Shows one randomly chosen sprite from allImages at start.
 */
using UnityEngine;

public class ChangeBg : MonoBehaviour {

	// Use this for initialization
	public Sprite[] allImages;
	void Start () {
	
		GetComponent<SpriteRenderer>().sprite = allImages[Random.Range(0,allImages.Length)];
	}
}
