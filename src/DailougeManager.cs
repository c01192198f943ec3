/*
 * Shows and hides the coin and purchase panels, and adds 1000, 5000 or 15000 to the stored Coins
 * total; a missing key reads as 0, so the first purchase starts from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailougeManager : MonoBehaviour {
	public GameObject coinPanel;
	public GameObject purchasePanel;
	public void closeCoinPanel()
	{
		coinPanel.SetActive(false);
	}
	public void PurchasePanel()
	{
		purchasePanel.SetActive(true);
	}
	public void ClosePurchasePanel()
	{
		purchasePanel.SetActive(false);
	}

	public void PurchaseOne()
	{
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+1000);
	}
	public void PurchaseTwo()
	{
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+5000);
	}
	public void PurchaseThree()
	{
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+15000);
	}
}
