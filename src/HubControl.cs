/*
 * Marks a hub with a material and a point value, and holds the hub's links in four directions for
 * a player to read on arrival. Start applies matchMaterial and derives currentHubValue from which
 * of the five hub materials it is. The destination and path fields are only stored here; P1control
 * reads them when the player enters the hub's trigger.
 */
using UnityEngine;

public class HubControl : MonoBehaviour
{
    private Renderer rend;
    public Material matchMaterial;
    public Material hub0;
    public Material hub10;
    public Material hub20;
    public Material hub50;
    public Material hub100;

    public int currentHubValue;

    public GameObject nDestinationH = null;
    public GameObject sDestinationH = null;
    public GameObject eDestinationH = null;
    public GameObject wDestinationH = null;

    public GameObject nPathH = null;
    public GameObject sPathH = null;
    public GameObject ePathH = null;
    public GameObject wPathH = null;

    private bool nPathDead = false;
    private bool sPathDead = false;
    private bool ePathDead = false;
    private bool wPathDead = false;

    // Start is called before the first frame update
    void Start()
    {
        
        rend = GetComponent<Renderer>();
        rend.sharedMaterial = matchMaterial;

        // Materials are compared by reference; if matchMaterial is none of the five,
        // currentHubValue keeps its Inspector value.
        if (matchMaterial == hub0)
        {
            currentHubValue = 0;
        }
        else if (matchMaterial == hub10)
        {
            currentHubValue = 10;
        }
        else if (matchMaterial == hub20)
        {
            currentHubValue = 20;
        }
        else if(matchMaterial == hub50)
        {
            currentHubValue = 50;
        }
        else if (matchMaterial == hub100)
        {
            currentHubValue = 100;
        }


    }






    // Update is called once per frame
    void Update()
    {
        
    }
}
