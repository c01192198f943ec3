using UnityEngine;

public class Splashs : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The splash stays three seconds, then build index 1 loads.
		Invoke("LoadMenu", 3);
	}
	void LoadMenu()
	{
		Application.LoadLevel(1);
	}
}
