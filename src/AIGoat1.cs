/*
 * A 2D goat that barks send running. It switches its Spine animation between idle and run from its
 * horizontal speed, and mutes the Partcle object's audio unless it is running. Each run is a
 * RunsAway coroutine kept in `runs`, so a goatStopper or a new push can cancel it. IsRunning
 * blocks new barks while a run is active and drives the mute logic. A goatinCage trigger swaps
 * this goat for a replacement, writes textAddition to a TextMesh and counts the goat in
 * goalController. Thorns send the goat back to StartPos, which CheckPoint triggers move, and
 * moving platforms parent the goat while it touches them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIGoat1 : MonoBehaviour {

    public float howLongTheyRunAway;
    public float AmountPushed;
    public AudioClip[] Baaah;
    public int CanDestroy;
    public GameObject player;
    public GameObject Partcle;
    public int IsRunning;
    public Transform StartPos;
    public float WindHorizontalStrength;

    CircleCollider2D GoatPhysics;
    public GameObject GoatCollective;
    public GameObject ReplacementGoat;

    public TextMesh tM;
    public string textAddition;

    Rigidbody2D rB;
    // The run in progress, so that a goatStopper or a new run can stop it.
    IEnumerator runs;

    public GoatCompletion goalController;

    // for goat bleating
    public GameObject GoatBleat;

    //This is to make the goats ignore collision with a player until they become a goat in cage
    void Awake() {
        if(player == null) {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        // Turns off contact only between the player's Collider2D and this goat's own Collider2D.
        // Other colliders, such as the child CircleCollider2D, are not covered by this call.
        Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), this.GetComponent<Collider2D>());
        GoatPhysics = GetComponentInChildren<CircleCollider2D>();
        rB = this.gameObject.GetComponent<Rigidbody2D>();

        if (StartPos != null)
        {
            // This moves the StartPos object itself onto the goat's spawn point, so a Thorns
            // respawn returns here until a CheckPoint replaces StartPos.
            StartPos.position = this.transform.position;
        }
    }


  

    void Start()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), this.GetComponent<Collider2D>());
    }

    void FixedUpdate()
    {

        // Below 0.2 in either direction the goat shows idle, and beyond 0.21 it shows run. A speed
        // in the gap, such as 0.205, matches neither test, so the goat keeps its previous
        // animation.
        if (GetComponent<Rigidbody2D>().velocity.x >= -0.2 && GetComponent<Rigidbody2D>().velocity.x <= 0.2)
        {
            this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Idle_animation";
        }



        if (GetComponent<Rigidbody2D>().velocity.x <= -0.21f || GetComponent<Rigidbody2D>().velocity.x >= 0.21f)
        {
            this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "run_animation";
        }


        if (GetComponent<Rigidbody2D>().velocity.x >= -0.25f || GetComponent<Rigidbody2D>().velocity.x <= 0.25f)
        {
            Partcle.GetComponent<AudioSource>().mute = false;
        }

        // Each later mute assignment overrides the earlier ones. The final result is muted when
        // the animation is idle or IsRunning is 0, and unmuted only when the goat is running and
        // not idle.
        if (this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName == "Idle_animation")
        {
			
            Partcle.GetComponent<AudioSource>().mute = true;
        }

        if (IsRunning == 0)
        {
            Partcle.GetComponent<AudioSource>().mute = true;
        }
        else if (IsRunning == 1 && this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName != "Idle_animation")
        {
            Partcle.GetComponent<AudioSource>().mute = false;
        }

    }



    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "goatStopper")
        {

            // `runs` is null until the first run starts.
            if (runs != null)
            {
                StopCoroutine(runs);
            }
            // Resetting IsRunning lets a later bark in OnTriggerStay2D start a new run.
            IsRunning = 0;


            rB.velocity = new Vector3(0, 0, 0);
            rB.drag = 4;
            rB.drag = 1;

            //Stops the goats momentum so that when hitting the bark again. Doesnt launch the goat again.


            this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Idle_animation";
            StopCoroutine(RunsAway());
        }

        // pushRight starts the run phase without changing velocity, ending any run in progress.
        if (other.tag == "pushRight")
        {
            if (runs != null)
            {
                StopCoroutine(runs);
            }
            StartCoroutine(runs = RunsAway());

        }

        if (other.tag == "goatinCage")
        {
            // If the trigger has no ReferenceToCorrectGoatReplacement or no TextMesh child, the
            // exception is caught and printed, and the remaining steps, including the goal count,
            // are skipped.
            try
            {
                IsRunning = 0;

                Partcle.GetComponent<AudioSource>().mute = true;

                Partcle.transform.position = this.transform.position;
                Partcle.GetComponent<ParticleSystem>().Play();

                if (ReplacementGoat != null)
                {
                    ReplacementGoat.SetActive(true);
                    // Deactivating the goat does not end this call, so the text, goal count and
                    // untagging below still run.
                    gameObject.SetActive(false);
                }

                // Only one of the two replacement branches runs, because the first one leaves
                // ReplacementGoat set.
                if (ReplacementGoat == null)
                {
                    ReplacementGoat = other.GetComponent<ReferenceToCorrectGoatReplacement>().thisGoatReplacement;
                    ReplacementGoat.SetActive(true);
                    gameObject.SetActive(false);
                }

                if (tM != null)
                {
                    tM.text = textAddition;
                }

                if (tM == null)
                {
                    tM = other.GetComponentInChildren<TextMesh>();
                    tM.text = textAddition;
                }

                if (goalController != null)
                {
                    goalController.goatsAtGoal++;
                }

                // Untagging the cage trigger stops the same cage from matching goatinCage again,
                // so it is counted once.
                other.tag = "Untagged";
            }
            catch (System.Exception)
            {
                print("Unknown Error");
            }

        }

        if (other.gameObject.tag == "Thorns")
        {
            // Particles first play at the respawn point. KillGoat then plays them at the goat's
            // current spot before it teleports.
            Partcle.transform.position = StartPos.position;
            Partcle.GetComponent<ParticleSystem>().Play();
            StartCoroutine(KillGoat());
            rB.velocity = new Vector2(0, 0);
        }

        if (other.gameObject.tag == "CheckPoint")
        {
            // StartPos now points at the checkpoint's own Transform, so later respawns go there.
            StartPos = other.transform;
        }
    }

    public IEnumerator KillGoat()
    {
        yield return new WaitForSeconds(0.1f);
        Partcle.transform.position = this.transform.position;
        Partcle.GetComponent<ParticleSystem>().Play();
        // Only the position is restored. The velocity was zeroed by the caller when the Thorns
        // trigger fired.
        transform.gameObject.transform.position = StartPos.position;
    }

public IEnumerator RunsAway()
    {

        if(GoatBleat != null)
        {
            Instantiate(GoatBleat, transform.position, Quaternion.identity);
        }

        // The goat is placed under GoatCollective only when it has no parent, so a goat riding a
        // platform stays attached to it.
        if (this.transform.parent == null)
        {
            this.transform.parent = GoatCollective.transform;
        }

        IsRunning = 1;
        // Random.Range with int arguments excludes the upper bound, so it picks index 0 or 1 and
        // Baaah needs at least two clips.
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(Baaah[Random.Range(0, 2)]);
        // Nothing in this file sets CanDestroy back to 0, so after one run the goat can break
        // boxes from then on.
        CanDestroy = 1;
        yield return new WaitForSeconds(howLongTheyRunAway);
        // After howLongTheyRunAway seconds the goat is stopped dead, whatever speed it has
        // reached.
        this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        IsRunning = 0;
        IsRunning = 0;
    }


    private void OnTriggerStay2D(Collider2D other)
    {


        if (other.gameObject.tag == "Wind")
        {
            // This runs on every physics step of overlap, so the upward boost adds up. For
            // example, 10 steps inside Wind add 5 units of upward velocity.
            this.gameObject.GetComponent<Rigidbody2D>().velocity += Vector2.up * .5f;
        }

        if (other.gameObject.tag == "WindRight")
        {
            this.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * WindHorizontalStrength * Time.deltaTime);
        }



        // Barks are ignored while a run is in progress.
        if (IsRunning == 0)
        {
            if (other.gameObject.tag == "BarkLeft")
            {
                // The bark object is deactivated so that it triggers only one goat, once.
                other.gameObject.SetActive(false);
                this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "run_animation";
                // flipX true faces the skeleton left, matching the negative push below.
                GetComponentInChildren<Spine.Unity.SkeletonAnimation>().skeleton.flipX = true;
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-AmountPushed, 0);
                try
                {
                    StartCoroutine(runs = RunsAway());
                }
                catch (System.Exception)
                {
                    print("OBJ is no longer active");
                }
            }

            if (other.gameObject.tag == "BarkRight")
            {
                other.gameObject.SetActive(false);
                GetComponentInChildren<Spine.Unity.SkeletonAnimation>().skeleton.flipX = false;
                this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "run_animation";
                this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(AmountPushed, 0);
                try
                {
                    StartCoroutine(runs = RunsAway());
                }
                catch (System.Exception)
                {
                    print("OBJ is no longer active");
                }

            }
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.tag == "MovingPlatform" && IsRunning == 1)
        {
            // Landing on a moving platform mid-run halves the horizontal speed, for example 6
            // becomes 3, while the vertical speed is kept.
            rB.velocity = new Vector2(rB.velocity.x / 2, rB.velocity.y);
        }

        if (CanDestroy == 1 && other.gameObject.tag == "boxDestroyable")
        {
            // The box keeps its GameObject so its particles and sound can play, while its
            // collider, body and renderer are removed.
            other.gameObject.GetComponent<ParticleSystem>().Play();
            other.gameObject.GetComponent<AudioSource>().Play();
            Destroy(other.gameObject.GetComponent<BoxCollider2D>());
            Destroy(other.gameObject.GetComponent<Rigidbody2D>());
            Destroy(other.gameObject.GetComponent<SpriteRenderer>());
        }
    }

    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "MovingPlatform")
        {
            // Parenting to the platform while touching it makes the goat move with it.
            this.gameObject.transform.parent = other.gameObject.transform;
        }
    }

    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "MovingPlatform")
        {
            try
            {
                // Leaving the platform leaves the goat unparented. The next RunsAway call then
                // puts it back under GoatCollective.
                this.gameObject.transform.parent = null;
            }
            catch (System.Exception)
            {
                print("There is a problem with platforms into goals");
            }


        }
    }
}
