/*
 * While FollowActive is on, each frame eases this object's x toward the target's x with SmoothDamp
 * over about SmoothTimeX seconds, keeping y and z. velocity.x carries SmoothDamp's speed between
 * frames.
 */
using UnityEngine;

//Parallax Script
public class Parallax2 : MonoBehaviour
{

    public Vector2 velocity;

    public float SmoothTimeX;
    public float SmoothTimeY;

    public GameObject target;

    public bool FollowActive;

    private void Update()
    {
        if (FollowActive == true)
        {
            float posx = Mathf.SmoothDamp(this.transform.position.x, target.transform.position.x, ref velocity.x, SmoothTimeX);

            try
            {
                transform.position = new Vector3(posx, transform.position.y, transform.position.z);
            }
            catch
            {
                print("PosX has not been assigned.");
            }


        }
    }
}
