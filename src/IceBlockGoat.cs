/*
 * An ice block carries a hidden goat and holds it at its own position. If the block falls fast for
 * long enough and then stops falling, it breaks: it shows the goat, spawns particles and the
 * goat's bleat, and deactivates itself.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
public class IceBlockGoat : MonoBehaviour
{
    public GameObject goat;
    public GameObject particle;
    Rigidbody2D rB;
    float counter;
    bool hasReachedBreak;

    BoxCollider2D bxCol2D;


    void Start()
    {
        bxCol2D = GetComponent<BoxCollider2D>();
        goat.SetActive(false);
        hasReachedBreak = false;
        rB = GetComponent<Rigidbody2D>();
        counter = 0;
    }
    void FixedUpdate()
    {

        if (rB.velocity.y < -5f)
        {
            // The counter rises 6 per second of falling faster than 5. It passes 2.5 after about
            // 0.42 seconds of fast fall. A step with speed between -5 and 0 neither adds nor
            // resets.
            counter += (Time.deltaTime * 6);

            if (counter > 2.5f)
            {
                // Once set, hasReachedBreak stays true, so the next step with no downward speed
                // breaks the block.
                hasReachedBreak = true;
            }
        }

        if (rB.velocity.y >= 0)
        {

            counter = 0;

            if (hasReachedBreak)
            {
                goat.SetActive(true);
                Instantiate(particle, transform.position, Quaternion.identity);
                if (goat.GetComponent<AIGoat1>().GoatBleat != null)
                {
                    Instantiate(goat.GetComponent<AIGoat1>().GoatBleat, transform.position, Quaternion.identity);
                }
                this.gameObject.SetActive(false);
            }
        }

        // This still runs in the step where the block deactivates, so the goat is left at the
        // block's final position.
        goat.transform.position = transform.position;

    }



}
