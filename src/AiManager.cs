using UnityEngine;

public class AiManager : MonoBehaviour {
	public GameObject[] otherObjects;
	public bool isMyTurn;
	public GameObject stricker;

	private Vector3 destinationPos;
	// Use this for initialization
	void Start () {
		transform.GetChild(1).gameObject.SetActive(false);	
	}
	
	void GetDestinationPos () {
		// Picks a random slot; destroyed pieces compare equal to null, so the method retries until
		// it finds a live one, and keeps Vector3.zero when none is left.
		int index = Random.Range(0,otherObjects.Length);
		destinationPos = Vector3.zero;
		if(otherObjects[index] !=null)
		{
			destinationPos = otherObjects[index].transform.position;
		}
		else if(System.Array.Exists(otherObjects, other => other != null))
		{
			GetDestinationPos();
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
	// Clears the flag before shooting so exactly one striker is fired per time the turn is
	// granted.
	if(isMyTurn && !AppController.IsgameOver)
	{
		isMyTurn = false;
		GetDestinationPos();
		// Random.Range with ints excludes the upper bound, so dicider is 1 or 2 and the shot is
		// one or two times the distance to the target.
		int dicider = Random.Range(1,3);
		// Sets the static shared with DrawLine; the spawned striker reads it as the
		// shot vector.
		DrawLine.offsetPos = (destinationPos - transform.position)*dicider;
		
		Vector3 spawnPoundPosition = Vector3.zero;
		// Spawns one unit on the opposite side from the target on each axis, e.g. a target to the
		// left puts the striker at x + 1.
		if(transform.position.x >= destinationPos.x)
		{
		spawnPoundPosition = new Vector3(transform.position.x + 1,transform.position.y,transform.position.z);
		}
		else
		{
		  spawnPoundPosition = new Vector3(transform.position.x - 1,transform.position.y,transform.position.z);	
		}
		
		if(transform.position.y >= destinationPos.y)
		{
		spawnPoundPosition = new Vector3(spawnPoundPosition.x,transform.position.y + 1,transform.position.z);
		}
		else
		{
		  spawnPoundPosition = new Vector3(spawnPoundPosition.x,transform.position.y - 1,transform.position.z);	
		}
		Instantiate(stricker,spawnPoundPosition,Quaternion.identity);
	}
	
	}
}
