/*
 * Activates objToSpawn whenever a BarkRight or BarkLeft trigger enters. Later barks only set it
 * active again.
 */
using UnityEngine;

public class BellControllerTwo : MonoBehaviour
{

    public GameObject objToSpawn;

    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "BarkRight" || other.tag == "BarkLeft")
        {
            objToSpawn.SetActive(true);
        }
    }
}
