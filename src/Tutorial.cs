using UnityEngine;
using UnityEngine.EventSystems;

public class Tutorial : MonoBehaviour
{
    public GameObject PlayerObj;
    public GameObject[] UIOBJs;

    public int hasStarted;

    public SpriteRenderer controlText;

    public float minimum = 0.0f;
    public float maximum = 1.0f;
    public float duration = 5.0f;
    float startTime;

    public GameObject MainCam;

    

    void Awake()
    {
        // Values other than 1 or 2 leave the text unchanged.
        hasStarted = 0;
        // The timer starts at Awake; the switch to 2 starts it again.
        startTime = Time.time;
        if(PlayerObj == null)
        {
            PlayerObj = GameObject.FindGameObjectWithTag("Player");
        }
        
    }



    // Update is called once per frame
    void Update()
    {
        
        if (hasStarted == 1)
        {
            float t = (Time.time - startTime) / duration;
            // Fades the text in over duration seconds.
            controlText.color = new Color(1, 1, 1, Mathf.SmoothStep(minimum, maximum, t));
        }
        if (hasStarted == 2)
        {
            float t = (Time.time - startTime) / duration;
            // Fades the text out over duration seconds from the switch.
            controlText.color = new Color(1, 1, 1, Mathf.SmoothStep(maximum, minimum, t));
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Any frame the player overlaps this trigger switches to fade-out, timed from the first.
        if (other.gameObject.tag == "Player")
        {
            if (hasStarted != 2)
            {
                startTime = Time.time;
            }
            hasStarted = 2;
        }
    }

}
