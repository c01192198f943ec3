/*
 * Two seconds after a Striker hits this object while it is tagged Pen, its Rigidbody2D velocity is
 * zeroed.
 */
using UnityEngine;

public class PenStopper : MonoBehaviour {
	public Rigidbody2D rb1;
	// Use this for initialization
	void Start () {
		rb1 = GetComponent<Rigidbody2D>();
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Striker" && gameObject.tag=="Pen")
		{
			Invoke("StopPen",2);
		}
	}
	void StopPen()
	{
		rb1.velocity = Vector3.zero;
	}
}
