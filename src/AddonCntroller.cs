/*
 * Handles the add-on offer panel: either button hides it and puts GamePlayUiController's shared
 * timer back to 30 seconds, and accepting also spawns the next add-on prefab at a random spot half
 * a second later.
 */
using UnityEngine;

public class AddonCntroller : MonoBehaviour
{
	public GameObject addOnPanel;
	public GameObject[] addOns;
	private float xAxis;
	private float yAxis;
	private int numberOfAdd;

	void Start ()
	{
		numberOfAdd = 0;
	}

	void Update ()
	{

	}

	public void closeAddonPanel ()
	{
		addOnPanel.SetActive(false);
		GamePlayUiController.timer = 30f;
	}

	public void yesAddonPanel ()
	{
		addOnPanel.SetActive(false);
		GamePlayUiController.timer = 30f;
		Invoke("InstantiateAddons",0.5f);
	}
	void InstantiateAddons()
	{
		xAxis = Random.Range(-3f,3f);
		yAxis = Random.Range(-1.25f,2f);
		numberOfAdd++;
		// numberOfAdd counts accepted offers from 1, so the first ten spawn addOns[0] to addOns[9]
		// in order and any later ones only log.
		if(numberOfAdd <= 10)
		{
			Instantiate(addOns[numberOfAdd-1], new Vector2(xAxis, yAxis), Quaternion.identity);
		}
		else
		{
			Debug.Log("No more space");
		}
	}
}
