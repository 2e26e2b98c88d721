/*
 * Cycles a path's colour through red, blue, green and purple and back to red on a timer, and keeps
 * the current name in currentColor for players to check. Start maps the Inspector material to a
 * name and arms the timer through TimerSet. A neutral path stays neutral.
 */
using UnityEngine;

public class RotateColor : MonoBehaviour
{

    private Renderer rend;
    public Material material;
    public Material red;
    public Material blue;
    public Material green;
    public Material purple;
    public Material neutral;

    public string currentColor;

    private float timerActive;
    public float timerDefault = 1.47f;
    public float timerUnique = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        rend.sharedMaterial = material;

        // Comparison is by reference; a material that matches none of the five leaves currentColor
        // at its Inspector value.
        if (material == red)
        {
            currentColor = "red";
        }
        else if (material == blue)
        {
            currentColor = "blue";
        }
        else if (material == green)
        {
            currentColor = "green";
        }
        else if (material == purple)
        {
            currentColor = "purple";
        }
        else if (material == neutral)
        {
            currentColor = "neutral";
        }

        TimerSet();

    }

    // Update is called once per frame
    void Update()
    {
        timerActive -= Time.deltaTime;

        if (timerActive <= 0f)
        {
            if(currentColor == "red")
            {
                // Setting .material gives this renderer its own material instance, so other paths
                // that share the start material are not recoloured.
                GetComponent<Renderer>().material = blue;
                currentColor = "blue";
                TimerSet();
            }
            else if (currentColor == "blue")
            {
                GetComponent<Renderer>().material = green;
                currentColor = "green";
                TimerSet();
            }
            else if (currentColor == "green")
            {
                GetComponent<Renderer>().material = purple;
                currentColor = "purple";
                TimerSet();
            }
            else if (currentColor == "purple")
            {
                GetComponent<Renderer>().material = red;
                currentColor = "red";
                TimerSet();
            }
            else if (currentColor == "neutral")
            {
                currentColor = "neutral";
            }

            
        }



    }

    private void TimerSet()
    {
        // A positive timerUnique overrides the 1.47-second default for this path; zero, which is
        // the default, or a negative value falls back to timerDefault.
        if (timerUnique > 0f)
        {
            timerActive = timerUnique;
        }
        else
        {
            timerActive = timerDefault;
        }
    }

}
