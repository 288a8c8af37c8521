/*
 * When the player enters this trigger, this turns on sC's camera follow and, if one is assigned,
 * activates invisibleWallToSpawn.
 */
using UnityEngine;

public class OnTriggerCameraFollow : MonoBehaviour
{
    public GameObject invisibleWallToSpawn;
    public SmoothCamera sC;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            sC.FollowActive = true;
            if (invisibleWallToSpawn != null)
            { invisibleWallToSpawn.SetActive(true); }
        }
    }


}
