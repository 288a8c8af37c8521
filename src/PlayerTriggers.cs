/*
 * On entering a SpawnObject-tagged trigger, instantiates its first OBJtoSpawn prefab under
 * LocationToSpawn. Leaving that trigger destroys it.
 */
using UnityEngine;

public class PlayerTriggers : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "SpawnObject") {            
            // The trigger needs an ObjectReferences component with at least one prefab.
            Instantiate(other.gameObject.GetComponent<ObjectReferences>().OBJtoSpawn[0],
            other.gameObject.GetComponent<ObjectReferences>().LocationToSpawn
            );
        }
    }

    private void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject.tag == "SpawnObject") {            
            Destroy(other.gameObject);
        }
    }
}
