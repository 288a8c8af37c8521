/*
 * Each physics step pushes this object up with a ConstantForce2D of (0, 1) while it is below
 * OriginY, and clears both force and velocity once it reaches OriginY. While it overlaps a
 * collider tagged "PulleyCatch", IsPulleyDown is 1 and GoalWall rises at 5. After it leaves,
 * IsPulleyDown is 0 and GoalWall sinks at 5.
 */
using UnityEngine;

public class Pulley : MonoBehaviour
{

    public GameObject GoalWall;
    public float OriginY;

    public AudioSource ChainSFX;
    /// <summary>
    /// Any value other than 0 or 1 leaves GoalWall's velocity as it was.
    /// </summary>
    public int IsPulleyDown;
    // 1 is true, 0 is false

    private void FixedUpdate()
    {
        if (this.transform.position.y >= OriginY)
        {
            this.gameObject.GetComponent<ConstantForce2D>().force = new Vector2(0, 0);

            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        else if (this.transform.position.y < OriginY)
        {
            this.gameObject.GetComponent<ConstantForce2D>().force = new Vector2(0, 1);
        }

        if (IsPulleyDown == 1)
        {
            GoalWall.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
        }
        else if (IsPulleyDown == 0)
        {
            GoalWall.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
        }

    }

    
   

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PulleyCatch")
        {
            IsPulleyDown = 1;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "PulleyCatch")
        {
            IsPulleyDown = 1;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "PulleyCatch")
        {
            IsPulleyDown = 0;
        }
    }






}
