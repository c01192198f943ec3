/*
 * Slides a menu strip between positions indexed 0 to 10. Clicking this arrow's collider, or
 * calling RightMove, moves the shared static itemCounter up when isRight is set and down
 * otherwise, clamped to 0..10, and starts Navigator. Navigator then moves objToMove toward
 * lerpPos[itemCounter] over the following frames, so lerpPos needs at least eleven entries.
 */
using UnityEngine;

public class PenSelection : MonoBehaviour {
	public static int itemCounter;
	public bool isRight;
	public GameObject[] allItemsSet;
	public Vector3[] lerpPos;
	bool startLerp;
	public GameObject objToMove;
	float timer;
	public float speed;
	RectTransform mytrans;
	// Use this for initialization
	void Start () {
		mytrans = objToMove.GetComponent<RectTransform>();
	}
	// Update is called once per frame
	void Update () {
		if(startLerp)
			Navigator();



		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			if(isRight)
			{
				if(itemCounter<10)
				{
					startLerp = true;
					itemCounter++;
					print(itemCounter + " fuck");
				}

			}
			else
			{
				if(itemCounter>0)
				{
					startLerp = true;
					itemCounter--;
				}
			}

		}

	}
	public void RightMove()
	{
		Debug.Log("Right");
		if(startLerp)
			Navigator();

		if(isRight)
		{
			if(itemCounter<10)
			{
				startLerp = true;
				itemCounter++;
				print(itemCounter + " fuck");
				allItemsSet[itemCounter].SetActive(true);
			}

		}
		else
		{
			if(itemCounter>0)
			{
				startLerp = true;
				itemCounter--;
				allItemsSet[itemCounter].SetActive(true);
			}
		}
	}
	public void LeftMove()
	{
		Debug.Log("Left");
	}
	void Navigator()
	{
		if(timer<1)
		{
			// Each frame lerps from the current position, so the motion eases out; with speed 0.1
			// the move stops after ten frames and the timer resets.
			mytrans.localPosition = new Vector3(Mathf.Lerp(mytrans.anchoredPosition.x,lerpPos[itemCounter].x,timer),Mathf.Lerp(mytrans.anchoredPosition.y,lerpPos[itemCounter].y,timer),0);
      		Debug.Log(mytrans.anchoredPosition);
			timer+=speed;
		}
		if(timer>=1)
		{
			startLerp=false;
			timer=0; 
		}
	}
}
