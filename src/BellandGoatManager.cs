/*
 * A bell rung by a bark plays one of four clips and shows its Ring animation for 1.45 seconds.
 * After TimeToRespawn seconds it moves every goat and prop back to the positions recorded in
 * Awake. IsBellPLaying blocks further rings until the animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BellandGoatManager : MonoBehaviour
{
    public GameObject[] Goats;
    public Vector3[] GoatStartPOS;

    public GameObject[] Props;
    public Vector3[] PropsStartPos;

    public AudioClip[] BellNoise;

    [Range(0, 25)]
    public float TimeToRespawn;

    public int IsBellPLaying;

    void Awake()
    {
        // GoatStartPOS and PropsStartPos are not created here, so each must be at least as long as
        // its matching array.
        for (int i = 0; i < Goats.Length; i++)
        {
            GoatStartPOS[i] = Goats[i].transform.position;
        }


        for (int i = 0; i < Props.Length; i++)
        {
            PropsStartPos[i] = Props[i].transform.position;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (IsBellPLaying == 0)
        {
            if (other.gameObject.tag == "BarkLeft" || other.gameObject.gameObject.tag == "BarkRight")
            {
                // With int arguments this returns 0 to 3, so BellNoise needs four clips.
                int RandList = Random.Range(0, 4);
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(BellNoise[RandList]);

                StartCoroutine(RespawnGoats());
                StartCoroutine(RespawnProps());
                this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Ring";
                StartCoroutine(RingBell());
            }
        }
    }

    public IEnumerator RingBell()
    {
        // The flag is set here rather than in the trigger, but StartCoroutine runs up to the first
        // yield at once, so the block takes effect immediately.
        IsBellPLaying = 1;
        yield return new WaitForSeconds(1.45f);
        this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "Idle";
        IsBellPLaying = 0;
    }

    public IEnumerator RespawnGoats()
    {
        yield return new WaitForSeconds(TimeToRespawn);
        if (Goats != null)
        {
            for (int i = 0; i < Goats.Length; i++)
            {
                // Only positions are reset, and any velocity the goats had is left as it was.
                Goats[i].transform.position = GoatStartPOS[i];
            }
        }

    }

    public IEnumerator RespawnProps()
    {
        yield return new WaitForSeconds(TimeToRespawn);
        if (Props != null)
        {
            for (int i = 0; i < Props.Length; i++)
            {
                Props[i].transform.position = PropsStartPos[i];
            }
        }
      
    }
}
