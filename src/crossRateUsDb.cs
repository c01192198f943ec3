/*
 * Button handler that swaps dialogs, showing mainDb and hiding RateUsdb.
 */
using UnityEngine;

public class crossRateUsDb : MonoBehaviour {

    public GameObject mainDb;
    public GameObject RateUsdb;

    public void isClicked () {    
        mainDb.SetActive(true);
        RateUsdb.SetActive(false);
	}
}
