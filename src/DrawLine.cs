/*
 * Turns a mouse drag into a shot: a press creates a two-point LineRenderer anchored where it
 * happened, dragging moves its end, and the release stores end minus start in offsetPos, spawns a
 * striker at the start point and removes it one second later. In multiplayer the prefab is picked
 * from allStrikers by InstantiatePens.turnUpdater. A press is ignored unless isturn is set and the
 * game is not over.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour
{

    LineRenderer line;
    Vector3 mousePos;
    public Material material;
    int currLines = 0;
    public bool isturn;
    public GameObject striker;
    public GameObject[] allStrikers;

    public bool isMultiplayer;
    /// <summary>
    /// Static and also written by AiManager, so it holds whichever shot vector was set last.
    /// </summary>
    public static Vector3 offsetPos;
    // Use this for initialization
    void Start()
    {
        isturn = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isturn && !AppController.IsgameOver)
        {
            if (line == null)
                createLine();
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Giving both ends the same fixed z makes offsetPos come out with zero z.
            mousePos.z = -0.01f;
            line.SetPosition(0, mousePos);
            line.SetPosition(1, mousePos);
        }
        else if (Input.GetMouseButtonUp(0) && line)
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = -0.01f;
            line.SetPosition(1, mousePos);
            // Press at (0,0) and release at (2,1) gives an offsetPos of (2,1).
            offsetPos = line.GetPosition(1) - line.GetPosition(0);
            GameObject striker1 = null;

            if (!isMultiplayer)
            {
                if(AppController.isMusic)
                {
                    GetComponent<AudioSource>().Play();
                }
                striker1 = Instantiate(striker, line.GetPosition(0),transform.rotation);
            }
            else
            {
            if(AppController.isMusic)
            {
                    GetComponent<AudioSource>().Play();
                    }
                striker1 = Instantiate(allStrikers[InstantiatePens.turnUpdater], line.GetPosition(0),transform.rotation);
            }
            Destroy(striker1, 1);
            // Clearing line stops the release and drag branches until the next press builds a
            // fresh line.
            line = null;

            currLines++;
            Destroy(transform.GetChild(0).gameObject);
        }
        else if (Input.GetMouseButton(0) && line)
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = -0.01f;
            line.SetPosition(1, mousePos);
        }
    }
    void createLine()
    {
        line = new GameObject("Line" + currLines).AddComponent<LineRenderer>();
        line.transform.SetParent(transform);
        line.material = material;
        // Two points, indices 0 and 1, the start and end used above.
        line.SetVertexCount(2);
        line.SetWidth(0.1f, 0.1f);
        line.useWorldSpace = true;
    }
}
