using UnityEngine;

/// <summary>
/// Plays the intro once, then starts the looping track after a fixed delay.
/// </summary>
public class Music : MonoBehaviour
{

    public AudioSource intro;
    public AudioSource loop;

    /// <summary>
    /// 20.5 seconds is when the loop track begins after the intro starts.
    /// </summary>
    private float timeDelay = 20.5f;
    private bool loopBreaker = false;

    // Start is called before the first frame update
    void Start()
    {

        intro.Play();
    }

    // Update is called once per frame
    void Update()
    {
        timeDelay -= Time.deltaTime;

        // loopBreaker makes loop.Play run only once; calling Play again would restart the track.
        if (timeDelay <= 0f && loopBreaker == false)
        {
            loop.Play();
            loopBreaker = true;

        }

    }
}
