/*
 * Gives three player objects three different colours one at a time, then starts the first player
 * with its colour. Start draws three distinct numbers from 1 to 4 before any frame runs. Update
 * counts a shared timer down and steps through the goP1, goP2 and goP3 flags in order; each stage
 * sets that player's material, records the colour name and plays that player's sound. The last
 * stage sets start, and in the same frame that passes the first player's colour name to its
 * P1control and switches it on.
 */
using UnityEngine;

public class AssignPlayer : MonoBehaviour
{
    public Material red;
    public Material blue;
    public Material green;
    public Material purple;

    /// <summary>
    /// Indexed 0 to 2 for the first, second and third player; each entry needs a Renderer, and
    /// entry 0 also needs a P1control.
    /// </summary>
    public GameObject[] players;

    public AudioSource p1Assigned;
    public AudioSource p2Assigned;
    public AudioSource p3Assigned;

    /// <summary>
    /// Each holds 1 to 4 after Start, and Update maps them as 1 red, 2 blue, 3 green, 4 purple.
    /// </summary>
    private int randomNumberP1 = 0;
    private int randomNumberP2 = 0;
    private int randomNumberP3 = 0;

    /// <summary>
    /// One countdown is shared by all three reveals: the first comes about 2.25 seconds in, and
    /// each later one comes timeReset seconds after the one before.
    /// </summary>
    private float timeDelay = 2.25f;
    private float timeReset = 2.25f;
    private float timeDelay2 = 2.0f;
    
    /// <summary>
    /// Only one of these stage flags is true at a time until the third reveal, which clears them
    /// all.
    /// </summary>
    private bool goP1 = true;
    private bool goP2 = false;
    private bool goP3 = false;
    private bool start = false;

    private bool loopBreaker1 = false;
    private bool loopBreaker2 = false;
    private int loopBreaker3 = 0;

    public string assignedColor1 = null;
    public string assignedColor2 = null;
    public string assignedColor3 = null;



    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so each draw is 1, 2, 3 or 4.
        randomNumberP1 = Random.Range(1, 5);
        
        // Redraw until the second number differs from the first; with four values, each try
        // succeeds three times in four.
        while (!loopBreaker1 == true)
        {
            randomNumberP2 = Random.Range(1, 5);

            if (randomNumberP2 != randomNumberP1)
            {
                loopBreaker1 = true;
            }
        }

        // The third number must avoid both earlier ones, so two of the four values remain and each
        // try succeeds half the time.
        while (!loopBreaker2 == true)
        {
            randomNumberP3 = Random.Range(1, 5);

            if (randomNumberP3 != randomNumberP1)
            {
                if (randomNumberP3 != randomNumberP2)
                {
                    loopBreaker2 = true;
                }
            }
        }

        Debug.Log(randomNumberP1 + " " + randomNumberP2 + " " + randomNumberP3);
    }

    // Update is called once per frame
    void Update()

    {
        timeDelay -= Time.deltaTime;

        if (timeDelay <= 0f && goP1 == true && start == false)
        {
            if (randomNumberP1 == 1)
            {
                players[0].GetComponent<Renderer>().material = red;
                assignedColor1 = "red";
                p1Assigned.Play();
                // Adding rather than resetting keeps the overshoot, so the reveals stay evenly
                // spaced: if timeDelay was -0.05 this frame, it becomes 2.2. This also stops the
                // second stage below from firing in the same frame.
                timeDelay += timeReset;
                goP1 = false;
                goP2 = true;
            }

            else if (randomNumberP1 == 2)
            {
                players[0].GetComponent<Renderer>().material = blue;
                assignedColor1 = "blue";
                p1Assigned.Play();
                timeDelay += timeReset;
                goP1 = false;
                goP2 = true;

            }

            else if (randomNumberP1 == 3)
            {
                players[0].GetComponent<Renderer>().material = green;
                assignedColor1 = "green";
                p1Assigned.Play();
                timeDelay += timeReset;
                goP1 = false;
                goP2 = true;

            }

            else if (randomNumberP1 == 4)
            {
                players[0].GetComponent<Renderer>().material = purple;
                assignedColor1 = "purple";
                p1Assigned.Play();
                timeDelay += timeReset;
                goP1 = false;
                goP2 = true;
            }
        }

        if (timeDelay <= 0f && goP2 == true && start == false)
        {
            if (randomNumberP2 == 1)
            {
                players[1].GetComponent<Renderer>().material = red;
                assignedColor2 = "red";
                p2Assigned.Play();
                timeDelay += timeReset;
                goP2 = false;
                goP3 = true;
            }

            else if (randomNumberP2 == 2)
            {
                players[1].GetComponent<Renderer>().material = blue;
                assignedColor2 = "blue";
                p2Assigned.Play();
                timeDelay += timeReset;
                goP2 = false;
                goP3 = true;
            }

             else if (randomNumberP2 == 3)
            {
                players[1].GetComponent<Renderer>().material = green;
                assignedColor2 = "green";
                p2Assigned.Play();
                timeDelay += timeReset;
                goP2 = false;
                goP3 = true;
            }

            else if (randomNumberP2 == 4)
            {
                players[1].GetComponent<Renderer>().material = purple;
                assignedColor2 = "purple";
                p2Assigned.Play();
                timeDelay += timeReset;
                goP2 = false;
                goP3 = true;
            }
        }
        
        if (timeDelay <= 0f && goP3 == true && start == false)
        {
            if (randomNumberP3 == 1)
            {
                players[2].GetComponent<Renderer>().material = red;
                assignedColor3 = "red";
                p3Assigned.Play();
                // No time is added here because no reveal follows; setting start sends control to
                // the handoff block below in this same frame.
                goP3 = false;
                start = true;
            }

            else if(randomNumberP3 == 2)
            {
                players[2].GetComponent<Renderer>().material = blue;
                assignedColor3 = "blue";
                p3Assigned.Play();
                goP3 = false;
                start = true;
            }

            else if (randomNumberP3 == 3)
            {
                players[2].GetComponent<Renderer>().material = green;
                assignedColor3 = "green";
                p3Assigned.Play();
                goP3 = false;
                start = true;
            }

            else if (randomNumberP3 == 4)
            {
                players[2].GetComponent<Renderer>().material = purple;
                assignedColor3 = "purple";
                p3Assigned.Play();
                goP3 = false;
                start = true;
            }
        }


        // loopBreaker3 together with clearing start makes this handoff run once; only the first
        // player is given a colour name and started here.
        if (start == true && loopBreaker3 == 0)
        {
            players[0].GetComponent<P1control>().start = true;
            players[0].GetComponent<P1control>().myColor = assignedColor1;
            start = false;
            loopBreaker3++;

        }


    }

}
