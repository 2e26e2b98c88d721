/*
 * Moves player one between hubs with the arrow keys once AssignPlayer has set start and myColor.
 * Each arrow press moves the player to that direction's destination only if the path's RotateColor
 * currently shows the player's colour or neutral; otherwise it plays badChoice. Entering a hub
 * fires OnTriggerEnter, which copies that hub's four destinations and paths into this object so
 * the next press uses the new hub's links. It also plays a snap sound chosen by the hub's point
 * value. After activation, two timers place the player on firstHub and play its entry tones.
 */
using UnityEngine;

public class P1control : MonoBehaviour

{
    /// <summary>
    /// AssignPlayer sets this colour name. It is compared as a string with
    /// RotateColor.currentColor, so both must spell colours the same way, such as red or blue.
    /// </summary>
    public string myColor;
    public AudioSource toneP1;
    public AudioSource toneP1under;
    public AudioSource movementSnap;
    public AudioSource movementSnapPoints;
    public AudioSource badChoice;

    public Material red;
    public Material blue;
    public Material green;
    public Material purple;
    public Material neutral;

    public GameObject firstHub;

    private bool isUpDown;
    private bool isDownDown;
    private bool isLeftDown;
    private bool isRightDown;

    /// <summary>
    /// Set from AssignPlayer; the first time it is seen true it latches player1Active, so clearing
    /// it later does not stop the player.
    /// </summary>
    public bool start = false;
    private bool player1Active = false;
    private int startCount = 0;

    /// <summary>
    /// Both count down only while the player is active. The player snaps to firstHub 1.5 seconds
    /// after activation and the second tone plays at 1.8 seconds; each boop flag makes its event
    /// happen once.
    /// </summary>
    private float timeDelay1 = 1.5f;
    private bool boop1 = true;
    private float timeDelay2 = 1.8f;
    private bool boop2 = true;

    private GameObject currentHub = null;

    /// <summary>
    /// Filled from the hub last entered in OnTriggerEnter and null until the first trigger, so any
    /// arrow pressed before then plays badChoice.
    /// </summary>
    private GameObject nDestinationP = null;
    private GameObject sDestinationP = null;
    private GameObject eDestinationP = null;
    private GameObject wDestinationP = null;

    private GameObject nPathP = null;
    private GameObject sPathP = null;
    private GameObject ePathP = null;
    private GameObject wPathP = null;


    // Start is called before the first frame update
    void Start()
    {
        // currentHub starts as firstHub, but OnTriggerEnter replaces it with whatever collider is
        // entered.
        currentHub = firstHub;

    }

    // Update is called once per frame
    void Update()
    {

        // Nothing here clears player1Active, so the first frame with start true enables input for
        // the rest of the run.
        if (start == true)
        {
            player1Active = true;
        }


        // startCount makes the activation message log only on the first active frame.
        if (player1Active == true && startCount == 0)
        {
            Debug.Log("player1 is active");
            startCount++;
        }

        if (player1Active == true)
        {
            timeDelay1 -= Time.deltaTime;
            timeDelay2 -= Time.deltaTime;

            // GetKey is true on every frame the key is held; each arrow's flag stays set until the
            // key is released, so the move check runs once a press.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                if (isUpDown == false)
                {
                    isUpDown = true;
                    // If the path shows the player's own colour or neutral, the player jumps
                    // straight to the destination's position; any other colour, or a missing
                    // destination, counts as a bad choice.
                    if (nDestinationP != null && nPathP.GetComponent<RotateColor>().currentColor == myColor)
                    {
                        transform.position = nDestinationP.transform.position;
                    }
                    else if (nDestinationP != null && nPathP.GetComponent<RotateColor>().currentColor == "neutral")
                    {
                        transform.position = nDestinationP.transform.position;
                    }
                    else {
                        badChoice.Play();
                    }
                }

            }
            else
            {
                // Releasing the key clears the flag so the next press can try another move.
                isUpDown= false;
            }

            if (Input.GetKey(KeyCode.DownArrow))
            {
                if (isDownDown == false)
                {
                    isDownDown = true;
                    if (sDestinationP != null && sPathP.GetComponent<RotateColor>().currentColor == myColor)
                    {
                        transform.position = sDestinationP.transform.position;
                    }
                    else if (sDestinationP != null && sPathP.GetComponent<RotateColor>().currentColor == "neutral")
                    {
                        transform.position = sDestinationP.transform.position;
                    }
                    else {
                        badChoice.Play();
                    }
                }
            }
            else
            {
                isDownDown= false;
            }

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (isLeftDown == false)
                {
                    isLeftDown = true;
                    Debug.Log("myColor is: " + myColor);
                    Debug.Log("The left arrow has been pressed down");

                    if (wDestinationP != null && wPathP.GetComponent<RotateColor>().currentColor == myColor)
                    {
                        transform.position = wDestinationP.transform.position;
                        Debug.Log("Transforrm attempted");
                    }
                    else if (wDestinationP != null && wPathP.GetComponent<RotateColor>().currentColor == "neutral")
                    {
                        transform.position = wDestinationP.transform.position;
                        Debug.Log("Transforrm attempted");
                    }
                    else {
                        badChoice.Play();
                    }
                }
            }
            else if (isLeftDown == true)
            {
                isLeftDown = false;
                Debug.Log("leftdown reset");
            }

            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (isRightDown == false)
                {
                    isRightDown = true;
                    if (eDestinationP != null && ePathP.GetComponent<RotateColor>().currentColor == myColor)
                    {
                        transform.position = eDestinationP.transform.position;
                    }
                    else if (eDestinationP != null && ePathP.GetComponent<RotateColor>().currentColor == "neutral")
                    {
                        transform.position = eDestinationP.transform.position;
                    }
                    else {
                        badChoice.Play();
                    }
                }
            }
            else
            {
                isRightDown= false;
            }

        }

        // These checks sit outside the active block, but the timers only fall while the player is
        // active, so they stay idle until AssignPlayer starts the player.
        if (timeDelay1 <= 0f && boop1 == true)
        {
            transform.position = firstHub.transform.position;
            toneP1.Play();
            movementSnap.Play();
            boop1 = false;
        }

        if (timeDelay2 <= 0f && boop2 == true)
        {
            toneP1under.Play();
            boop2 = false;
        }


    }

    /// <summary>
    /// Treats whatever collider is entered as the new current hub and reads its HubControl.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        currentHub = other.gameObject;

            // The hub's eight direction objects become player one's own; a direction that the hub
            // leaves unset becomes null, so its arrow plays badChoice.
            nDestinationP = currentHub.GetComponent<HubControl>().nDestinationH;
            sDestinationP = currentHub.GetComponent<HubControl>().sDestinationH;
            eDestinationP = currentHub.GetComponent<HubControl>().eDestinationH;
            wDestinationP = currentHub.GetComponent<HubControl>().wDestinationH;
            nPathP = currentHub.GetComponent<HubControl>().nPathH;
            sPathP = currentHub.GetComponent<HubControl>().sPathH;
            ePathP = currentHub.GetComponent<HubControl>().ePathH;
            wPathP = currentHub.GetComponent<HubControl>().wPathH;

            if (nDestinationP != null)
            {
                nDestinationP.transform.position = currentHub.GetComponent<HubControl>().nDestinationH.transform.position;
            }

            if (sDestinationP != null)
            {
                sDestinationP.transform.position = currentHub.GetComponent<HubControl>().sDestinationH.transform.position;
            }

            if (eDestinationP != null)
            {
                eDestinationP.transform.position = currentHub.GetComponent<HubControl>().eDestinationH.transform.position;
            }

            if (wDestinationP != null)
            {
                wDestinationP.transform.position = currentHub.GetComponent<HubControl>().wDestinationH.transform.position;
            }

            if (nPathP != null)
            {
                nPathP.transform.position = currentHub.GetComponent<HubControl>().nPathH.transform.position;
            }

            if (sPathP != null)
            {
                sPathP.transform.position = currentHub.GetComponent<HubControl>().sPathH.transform.position;
            }

            if (ePathP != null)
            {
                ePathP.transform.position = currentHub.GetComponent<HubControl>().ePathH.transform.position;
            }

            if (wPathP != null)
            {
                wPathP.transform.position = currentHub.GetComponent<HubControl>().wPathH.transform.position;
            }

            // The hub's value picks the arrival sound: above zero plays movementSnapPoints, zero
            // plays movementSnap, and a negative value plays neither.
            if (currentHub.GetComponent<HubControl>().currentHubValue > 0)
            {
                movementSnapPoints.Play();
            }
            else if (currentHub.GetComponent<HubControl>().currentHubValue == 0)
            {
                movementSnap.Play();
            }

    }





}
