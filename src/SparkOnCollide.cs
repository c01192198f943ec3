/*
 * Handles what a pen does when it is hit. Pen-on-pen contact spawns a spark for one second and,
 * with music on, a sound object for 0.7 seconds. A striker hit destroys the striker, switches off
 * this pen's second child, increments InstantiatePens.turnUpdater and sends UpdateTurn to the
 * object named "Pens".
 */
using UnityEngine;

public class SparkOnCollide : MonoBehaviour {
	public GameObject spark;
	public GameObject hitPen;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Pen" && gameObject.tag == "Pen")
		{
			if(AppController.isMusic)
			{
				GameObject hit = Instantiate(hitPen);
				Destroy(hit,0.7f);
			}
			Debug.Log("Coming");
			GameObject obj =  Instantiate(spark,transform.position,transform.rotation);
			Destroy(obj,1);
		}
		if(col.gameObject.tag =="Striker")
		{
			if(GetComponent<AiManager>())
				transform.GetChild(1).gameObject.SetActive(false);
			Destroy(col.gameObject);
			// At turnUpdater 0 it is the player's shot, so line drawing is disabled before the
			// counter advances.
			if(InstantiatePens.turnUpdater==0)
			{
				transform.GetChild(1).gameObject.SetActive(false);
				GameObject.Find("Line").GetComponent<DrawLine>().isturn = false;
			}
			if(Application.loadedLevel==6)
			{
				transform.GetChild(1).gameObject.SetActive(false);
				GameObject.Find("Line").GetComponent<DrawLine>().isturn = false;
			}
			InstantiatePens.turnUpdater++;
			GameObject.Find("Pens").SendMessage("UpdateTurn");
		}
	}
}
