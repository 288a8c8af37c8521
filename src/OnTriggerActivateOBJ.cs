/*
 * Activates the assigned object when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class OnTriggerActivateOBJ : MonoBehaviour
{
    public GameObject objToSpawn;
    
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Player") {
            objToSpawn.SetActive(true);
        }
    }
}
