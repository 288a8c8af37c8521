/*
 * While an object with a PlayerControllerScript is inside this trigger, the main camera's
 * SmoothCamera aims at this object with the facing offset off. On exit it aims back at the player
 * with the offset restored.
 */
using UnityEngine;
using Spine.Unity;

//Item in scene to move camera to.
public class PointOfInterest : MonoBehaviour {

    private SmoothCamera sc;

    void Start () {
        sc = Camera.main.GetComponent<SmoothCamera>();
    }
    
    void OnTriggerEnter2D(Collider2D other) {
        PlayerControllerScript player = other.GetComponent<PlayerControllerScript>();
        if ( player != null ) {
            sc.ignoreOffset = true;
            sc.target = transform.gameObject;
            
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        PlayerControllerScript player = other.GetComponent<PlayerControllerScript>();
        if ( player != null ) {
            sc.ignoreOffset = false;
            sc.target = player.gameObject;
        }
    }
}
