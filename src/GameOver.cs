/*
 * Reacts when a collider tagged penColider or Finish enters one tagged table: it enables the
 * parent's Animator, plays a drop sound that is removed after 0.7 seconds when music is on, and
 * destroys the parent one second later. Only the penColider case also schedules gameOverPanel, and
 * not in scene index 6; that method sets the game-over flag, increments
 * AppController.gameWinCounter and fills the panel texts from the saved Coins and Wins.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{

    GameObject GameOverPanel;
    public GameObject dropSound;
    // Use this for initialization
    void Start()
    {
        // Looked up once here, and GameObject.Find only returns active objects, so the panel
        // parent must be active when this starts.
        GameOverPanel = GameObject.Find("GameOverPanelParent");

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
       
        if (col.gameObject.tag == "table" && gameObject.tag == "penColider")
        {
            gameObject.GetComponentInParent<Animator>().enabled = true;
            if(AppController.isMusic)
            {
            GameObject soundObj = Instantiate(dropSound);
            Destroy(soundObj,0.7f);
            }
            if (Application.loadedLevel != 6)
            {
                Invoke("gameOverPanel", 1f);
            }
            Destroy(transform.parent.gameObject, 1);
            Debug.Log("GameOver");
        }
        if (col.gameObject.tag == "table" && gameObject.tag == "Finish")
        {
            gameObject.GetComponentInParent<Animator>().enabled = true;
            if(AppController.isMusic)
            {
                 GameObject soundObj = Instantiate(dropSound);
             Destroy(soundObj,0.7f);
            }
            Destroy(transform.parent.gameObject, 1);
        }
    }
    public void gameOverPanel()
    {
        AppController.IsgameOver = true;
        AppController.gameWinCounter++;
        GameOverPanel.transform.GetChild(0).gameObject.SetActive(true);
		// The child paths 0/0/1 and 0/0/2 must match the panel hierarchy; reordering those
		// children would point these texts at the wrong objects.
		GameOverPanel.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text = "Coins : " + PlayerPrefs.GetInt("Coins").ToString();
		GameOverPanel.transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<UnityEngine.UI.Text>().text = "Cups : " + PlayerPrefs.GetInt("Wins").ToString();
    }

}
