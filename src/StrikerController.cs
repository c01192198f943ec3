using UnityEngine;

public class StrikerController : MonoBehaviour {
	// Use this for initialization
	public float thrust;
	public Rigidbody2D rb;
	void Start () {
		// Set once on spawn: the line's offset scaled by thrust gives the launch velocity.
		rb.velocity = DrawLine.offsetPos * thrust;
	
	}
}
