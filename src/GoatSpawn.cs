/*
 * Activates Goat when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class GoatSpawn : MonoBehaviour {

    public GameObject Goat;

	// Use this for initialization
	void Start () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Goat.SetActive(true);
        }
    }
}
