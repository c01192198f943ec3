/*
 * Raises the static isDb flag whenever this object is enabled and clears it, hiding db, when
 * clicked.
 */
using UnityEngine;

public class closeDb : MonoBehaviour {
    public GameObject db;
    public static bool isDb;

    void OnEnable()
    {
        isDb = true;
    }

    public void clicked () {
        isDb = false;
        db.SetActive(false);
    
	}
}
