/*
 * Follows target, which Awake finds as the object tagged "Player", easing toward it with
 * SmoothDamp each physics step while FollowActive is on. The x goal leads 2 units in the facing
 * direction given by the player skeleton's flipX, unless ignoreOffset is set or there is no
 * skeleton. The y goal sits 1 unit above the target. Other scripts switch FollowActive, target and
 * ignoreOffset to steer the camera.
 */
using UnityEngine;
using Spine.Unity;

public class SmoothCamera : MonoBehaviour
{
    public Vector2 velocity;
    public float SmoothTimeX;
    public float SmoothTimeY;

    public GameObject target;
    public SkeletonAnimation sA;

    public bool FollowActive;
    public bool ignoreOffset;

    private void Awake()
    {
        
        target = GameObject.FindGameObjectWithTag("Player");
        sA = target.GetComponent<PlayerControllerScript>().skeletonAnim;
        ignoreOffset = false;
        transform.position = new Vector3(target.transform.position.x,target.transform.position.y ,-10);
    }

    private void FixedUpdate()
    {
        if (FollowActive == true)
        {

            float posx = 0f;
            if (sA != null && !ignoreOffset)
            {
                // Example: with the target at x 10, a flipped skeleton aims the camera at 8, and
                // an unflipped one aims it at 12.
                if (sA.skeleton.flipX == true)
                {
                    posx = Mathf.SmoothDamp(this.transform.position.x, target.transform.position.x -2, ref velocity.x, SmoothTimeX);
                }

                if (sA.skeleton.flipX != true)
                {
                    posx = Mathf.SmoothDamp(this.transform.position.x, target.transform.position.x +2, ref velocity.x, SmoothTimeX);
                }
            }
            else
            {
                posx = Mathf.SmoothDamp(this.transform.position.x, target.transform.position.x, ref velocity.x, SmoothTimeX);
            }

            float posy = Mathf.SmoothDamp(this.transform.position.y, target.transform.position.y + 1, ref velocity.y, SmoothTimeY);
            try
            {
                transform.position = new Vector3(posx, posy, -5);
            }
            catch
            {
                print("PosX has not been assigned.");
            }


        }
    }
}
