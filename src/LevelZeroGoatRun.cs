/*
 * Once a collider whose name matches TriggerNames[0] enters this trigger, every physics step sets
 * each goat in Goats moving right at 3, and nothing in this class stops them.
 */
using UnityEngine;

public class LevelZeroGoatRun : MonoBehaviour
{
    public GameObject[] Goats;
    public string[] TriggerNames;

    bool isRunning;

    private void Start()
    {
        isRunning = false;
    }


    private void FixedUpdate()
    {
        if (isRunning != false)
        {
            for(int i = 0; i <  Goats.Length; i++)
            { Goats[i].GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0); }
            
        }
    }


    private void OnTriggerEnter2D(Collider2D other)

    {
        if (other.name == TriggerNames[0])
        {
            isRunning = true;
        }
    }


}
