using UnityEngine;

public class Splashs : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke("Fun", 3);
	}
	void Fun()
	{
		Application.LoadLevel(1);
	}
}
