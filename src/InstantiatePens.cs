/*
 * Sets up one match of pens and runs its turn order. Start spawns either the chosen player pen
 * against AI pens already in the scene, or two to four randomly picked multiplayer pens, all
 * parented under this object. The static turnUpdater is shared with SparkOnCollide, which
 * increments it after each striker hit and then sends UpdateTurn here. In single player, 0 is the
 * player's turn and k is the turn of aiPenArray[k-1]. Once AppController.IsgameOver is set, both
 * the turn handling and the rewards stop.
 */
using UnityEngine;
using UnityEngine.UI;
public class InstantiatePens : MonoBehaviour {
	public GameObject[] penArray;
	public GameObject[] opponentPenArray;
	int randomNumber;
	public GameObject[] aiPenArray;
	/// <summary>
	/// It is static so other scripts can advance it, and Start resets it because a static keeps its
	/// value when the scene reloads.
	/// </summary>
	public static int turnUpdater=0;
	public GameObject drawLine;
	public GameObject gameOverPanel;
	GameObject playerPen;
	public bool isMultiplayer;
	public GameObject[] player1;
	public GameObject[] player2;
	public GameObject[] player3;
	public GameObject[] player4;
	// Use this for initialization
	void Start () {
		turnUpdater=0;
		AppController.IsgameOver = false;
		// Counts every started match in PlayerPrefs.
		PlayerPrefs.SetInt("GamePlayed", PlayerPrefs.GetInt("GamePlayed")+1);
		if(!isMultiplayer)
			InstantiatePlayerPen();
		else
		{
			// PlayerSelection values other than 2, 3 or 4 spawn nothing and leave opponentPenArray
			// untouched.
			if(MainMenu.PlayerSelection == 2)
				TwoPlayerMultiPlayer();
			if(MainMenu.PlayerSelection == 3)
				ThreePlayerMultiPlayer();
			if(MainMenu.PlayerSelection == 4)
				FourPlayerMultiPlayer();
		}
	}
	// Update is called once per frame
	void Update () {
		// In multiplayer the current turn is re-applied every frame, which keeps the current pen's
		// second child and DrawLine enabled. In single player only the win check runs here, and
		// turns advance through UpdateTurn.
		if(isMultiplayer && !AppController.IsgameOver)
		{
			CheckGameOver();
			UpdateTurnMultiPlayer();
		}
		else
		{
			if(!AppController.IsgameOver)
				CheckGameWon();
		}
	}
	void InstantiatePlayerPen()
	{
		// seletedPenId comes from SelectPenController and must be a valid index into penArray.
		GameObject obj = Instantiate(penArray[SelectPenController.seletedPenId], new Vector2(-3.0f, 1.75f), Quaternion.identity);
		obj.transform.parent=this.gameObject.transform;
		obj.transform.eulerAngles = new Vector3(0,0,125);
		playerPen = obj;
		// Turns on the second child, the same child the turn code enables for whoever may shoot,
		// so the player starts.
		obj.transform.GetChild(1).gameObject.SetActive(true);
		// Writes the new pen into the last slot of each AI's otherObjects array, so every
		// aiPenArray entry must be assigned at this point.
		for(int i=0;i<aiPenArray.Length;i++)
		{
			aiPenArray[i].GetComponent<AiManager>().otherObjects[aiPenArray[i].GetComponent<AiManager>().otherObjects.Length-1]=obj;
		}
	}
	void TwoPlayerMultiPlayer()
	{
		// The array is sized by PlayerSelection, so with 2 players indexes 0 and 1 are filled.
		// Seat 0 gets its second child enabled and shoots first.
		opponentPenArray = new GameObject[MainMenu.PlayerSelection];
		randomNumber = Random.Range(0,player1.Length);
		GameObject obj = Instantiate(player1[randomNumber], new Vector2(0 - 2.51f, 1.86f), Quaternion.identity);
		obj.transform.parent=this.gameObject.transform;
		obj.transform.eulerAngles = new Vector3(0,0,125);
		obj.transform.GetChild(1).gameObject.SetActive(true);
		opponentPenArray[0] = obj;
		randomNumber = Random.Range(0,player2.Length);
		// Runs exactly once; the loop only scopes obj1.
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player2[randomNumber], new Vector2(0 + 3.46f,0 -0.76f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,-45);
			opponentPenArray[1] = obj1;

		}
	}
	void ThreePlayerMultiPlayer()
	{
		opponentPenArray = new GameObject[MainMenu.PlayerSelection];
		randomNumber = Random.Range(0,player1.Length);
		GameObject obj = Instantiate(player1[randomNumber], new Vector2(0 - 2.51f, 1.86f), Quaternion.identity);
		obj.transform.parent=this.gameObject.transform;
		obj.transform.eulerAngles = new Vector3(0,0,-45);
		obj.transform.GetChild(1).gameObject.SetActive(true);
		opponentPenArray[0] = obj;
		randomNumber = Random.Range(0,player2.Length);
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player2[randomNumber], new Vector2(0 + 3.46f,0 -0.76f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,-45);
			opponentPenArray[1] = obj1;
		}
		randomNumber = Random.Range(0,player3.Length);
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player3[randomNumber], new Vector2(0 - 2.51f,0 -0.76f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,45);
			opponentPenArray[2] = obj1;

		}
	}
	/// <summary>
	/// Adds a fourth pen from player4 at (3.46, 1.86), so the four spawn points form the corners of
	/// a rectangle.
	/// </summary>
	void FourPlayerMultiPlayer()
	{
		opponentPenArray = new GameObject[MainMenu.PlayerSelection];
		randomNumber = Random.Range(0,player1.Length);
		GameObject obj = Instantiate(player1[randomNumber], new Vector2(0 - 2.51f, 1.86f), Quaternion.identity);
		obj.transform.parent=this.gameObject.transform;
		obj.transform.eulerAngles = new Vector3(0,0,-45);
		obj.transform.GetChild(1).gameObject.SetActive(true);
		opponentPenArray[0] = obj;
		randomNumber = Random.Range(0,player2.Length);
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player2[randomNumber], new Vector2(0 + 3.46f,0 -0.76f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,-45);
			opponentPenArray[1] = obj1;
		}
		randomNumber = Random.Range(0,player3.Length);
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player3[randomNumber], new Vector2(0 - 2.51f,0 -0.76f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,45);
			opponentPenArray[2] = obj1;
		}
		randomNumber = Random.Range(0,player4.Length);
		for(int i=0;i<1;i++)
		{
			GameObject obj1 = Instantiate(player4[randomNumber], new Vector2(0 + 3.46f,0 + 1.86f), Quaternion.identity);
			obj1.transform.parent=this.gameObject.transform;
			obj1.transform.eulerAngles = new Vector3(0,0,45);
			opponentPenArray[3] = obj1;
		}
	}
	public void UpdateTurn()
	{
		if(!isMultiplayer)
		{
			Debug.Log("Coming");
			CheckGameWon();
			// With three AI pens, turnUpdater values 1 to 3 start an AI turn after two seconds,
			// and 4 wraps back to 0, re-enabling the player's second child and line drawing.
			if(turnUpdater>aiPenArray.Length)
			{
				turnUpdater=0;
				playerPen.transform.GetChild(1).gameObject.SetActive(true);
				drawLine.GetComponent<DrawLine>().isturn = true;
			}
			else
				Invoke("StartAiTurn",2);
		}
		else
		{
			UpdateTurnMultiPlayer();
		}
	}
	void LetAiShoot()
	{
		aiPenArray[turnUpdater-1].GetComponent<AiManager>().isMyTurn = true;
	}
	void StartAiTurn()
	{
		// A destroyed AI pen compares equal to null, so its turn is skipped by advancing the
		// counter and re-running UpdateTurn, which may hand the turn back to the player.
		if(aiPenArray[turnUpdater-1]!=null)
		{
			Debug.Log("Chal Ja bhai");
			aiPenArray[turnUpdater-1].transform.GetChild(1).gameObject.SetActive(true);
			// The second child shows for one second before isMyTurn lets the AI shoot.
			Invoke("LetAiShoot",1);
		}
		else
		{
			turnUpdater++;
			UpdateTurn();
		}
	}
	void CheckGameWon()
	{
		if(!AppController.IsgameOver)
		{
			int count=0;
			// Counts destroyed AI pens, and the player wins when all are gone; an empty aiPenArray
			// counts as won on the first check.
			for(int i=0;i<aiPenArray.Length;i++)
			{
				if(aiPenArray[i]==null)
				{
					count++;
				}
			}
			if(count==aiPenArray.Length)
			{
				Debug.Log("GameWOn");
				// The IsgameOver guard above keeps this reward of 100 coins and one cup from being
				// granted twice.
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")+100);
				PlayerPrefs.SetInt("Wins", PlayerPrefs.GetInt("Wins")+1);
				AppController.IsgameOver = true;
				gameOverPanel.SetActive(true);
				// The panel's first child holds the coin text at child 1 and the cup text at child
				// 2.
				gameOverPanel.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Text>().text = "Coins : " + PlayerPrefs.GetInt("Coins");
				gameOverPanel.transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Text>().text = "Cups : " + PlayerPrefs.GetInt("Wins");
			}
		}
	}
	void UpdateTurnMultiPlayer()
	{
		// Wraps past the last seat; for example, with four pens, turnUpdater 4 returns to 0.
		if(turnUpdater >= opponentPenArray.Length)
			turnUpdater=0;
		// A missing pen's seat is skipped by recursion. The Exists check means at least one pen
		// remains, so the recursion ends, and when no pens remain nothing happens.
		if(opponentPenArray[turnUpdater]!=null)
		{
			opponentPenArray[turnUpdater].transform.GetChild(1).gameObject.SetActive(true);
			drawLine.GetComponent<DrawLine>().isturn = true;
		}
		else if(System.Array.Exists(opponentPenArray, pen => pen != null))
		{
			turnUpdater++;
			UpdateTurnMultiPlayer();
		}
	}
	void CheckGameOver()
	{
		// Spawned pens are children of this object, so fewer than two children ends the match; no
		// coins or wins are given here.
		if(this.transform.childCount<2)
		{
			AppController.IsgameOver = true;
			gameOverPanel.SetActive(true);
		}
	}
}
