/*
 * Moves partnerMovingPlat between two positions each time a bark hits this totem. Start sets step
 * to 2, which holds the platform, and sets the platform's overide flag. Each collider tagged
 * "BarkRight" or "BarkLeft" flips step between 0 and 1 (2 goes to 0), spawns totemSound and plays
 * the on, off and idle animations in turn. Each physics step, step 0 eases the platform toward
 * TranslationUpPos and step 1 toward TranslationDownPos, along y when dirToMove is 0 or x when it
 * is 1, muting aS within 1 unit of the goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class TotemBehaviour : MonoBehaviour
{
    
    public TranslatePlatform partnerMovingPlat;
    public float duration;
    /// <summary>
    /// 0 heads to TranslationUpPos, 1 heads to TranslationDownPos and 2 holds still; Start
    /// overwrites any value set in the inspector with 2.
    /// </summary>
    public int step;
    public Vector2 TranslationUpPos;
    public Vector2 TranslationDownPos;
    /// <summary>
    /// SmoothDamp's running speed is shared by both steps and both axes, so when a bark reverses
    /// the goal, the platform starts from its current speed.
    /// </summary>
    public float Velocity;
    public AudioSource aS;
    public GameObject totemSound;
    /// <summary>
    /// With any value other than 0 or 1, FixedUpdate leaves the platform alone.
    /// </summary>
    public int dirToMove;
    // 0 is vertical, 1 is horizontal

    [Header("Animation Properties")]
    public SkeletonAnimation sA;
    public string animName;
    public string animNameOff;
    public string animIdle;
    public float animationWaitTime;

    // Start is called before the first frame update
    void Start()
    {
        step = 2;
        partnerMovingPlat.overide = true;
    }

    private void FixedUpdate()
    {

        // 0 is vertical, 1 is horizontal
        if (dirToMove == 0)
        {
            switch (step)
            {
                case 0:
                    {
                        float smoothY = Mathf.SmoothDamp(partnerMovingPlat.transform.position.y, TranslationUpPos.y, ref Velocity, duration);
                        partnerMovingPlat.transform.position = new Vector3(partnerMovingPlat.transform.position.x, smoothY, partnerMovingPlat.transform.position.z);

                        // Example: easing up toward y 5, the sound plays while y is below 4 and
                        // mutes once y passes 4; at exactly 4 neither test passes, so mute keeps
                        // its last value.
                        if (partnerMovingPlat.transform.position.y > TranslationUpPos.y - 1)
                        {
                            aS.mute = true;
                        }
                        if (partnerMovingPlat.transform.position.y < TranslationUpPos.y - 1)
                        {
                            aS.mute = false;
                        }
                    }
                    break;

                case 1:
                    {
                        float smoothY = Mathf.SmoothDamp(partnerMovingPlat.transform.position.y, TranslationDownPos.y, ref Velocity, duration);
                        partnerMovingPlat.transform.position = new Vector3(partnerMovingPlat.transform.position.x, smoothY, partnerMovingPlat.transform.position.z);


                        // Mirror of the upward band: easing down to y 0, aS mutes below 1 and
                        // sounds above 1.
                        if (partnerMovingPlat.transform.position.y < TranslationDownPos.y + 1)
                        {
                            aS.mute = true;
                        }
                        if (partnerMovingPlat.transform.position.y > TranslationDownPos.y + 1)
                        {
                            aS.mute = false;
                        }
                    }
                    break;

                case 2:
                    {
                        // Step 2 only zeroes the platform's rigidbody velocity; it sets no
                        // position.
                        partnerMovingPlat.rb.velocity = new Vector3(0, 0, 0);
                    }
                    break;

            }
        }
        else if (dirToMove == 1)
        {

            switch (step)
            {
                case 0:
                    {
                        // The variable named smoothY holds an x value here, with the same easing
                        // and 1-unit mute band as the vertical case.
                        float smoothY = Mathf.SmoothDamp(partnerMovingPlat.transform.position.x, TranslationUpPos.x, 
                            ref Velocity, duration);
                        partnerMovingPlat.transform.position = new Vector3(smoothY, partnerMovingPlat.transform.position.y, 
                            partnerMovingPlat.transform.position.z);

                        if (partnerMovingPlat.transform.position.x > TranslationUpPos.x - 1)
                        {
                            aS.mute = true;
                        }
                        if (partnerMovingPlat.transform.position.x < TranslationUpPos.x - 1)
                        {
                            aS.mute = false;
                        }
                    }
                    break;

                case 1:
                    {
                        float smoothY = Mathf.SmoothDamp(partnerMovingPlat.transform.position.x, TranslationDownPos.x, 
                            ref Velocity, duration);
                        partnerMovingPlat.transform.position = new Vector3(smoothY, partnerMovingPlat.transform.position.y, 
                            partnerMovingPlat.transform.position.z);


                        if (partnerMovingPlat.transform.position.x < TranslationDownPos.x + 1)
                        {
                            aS.mute = true;
                        }
                        if (partnerMovingPlat.transform.position.x > TranslationDownPos.x + 1)
                        {
                            aS.mute = false;
                        }
                    }
                    break;

                case 2:
                    {
                        partnerMovingPlat.rb.velocity = new Vector3(0, 0, 0);
                    }
                    break;

            }
        }
        

    }



    private void OnTriggerEnter2D(Collider2D other)
    {
        

        if (other.tag == "BarkRight" || other.tag == "BarkLeft")
        {
            if (totemSound != null)
            {
                // Each bark spawns a new copy at the totem's position, and this class never
                // destroys it.
                Instantiate(totemSound, this.transform.position, Quaternion.identity);
            }

            // Step 2 is the unmoved state, so the first bark always sends the platform toward
            // TranslationUpPos.
            switch (step)
            {
                case 0:

                    step = 1;
                    break;

                case 1:

                    step = 0;
                    break;

                case 2:

                    step = 0;
                    break;
            }

            if (sA != null)
            {
                
                StartCoroutine(AnimTime());
            }
        }
    }



    /// <summary>
    /// Shows animName, then animNameOff after animationWaitTime seconds, then animIdle after
    /// another animationWaitTime; a wait of 0.5 returns to idle 1 second after the bark. Barks that
    /// overlap start coroutines that run side by side, and their name changes interleave.
    /// </summary>
    IEnumerator AnimTime()
    {
        sA.AnimationName = animName;
        yield return new WaitForSeconds(animationWaitTime);
        sA.AnimationName = animNameOff;
        yield return new WaitForSeconds(animationWaitTime);
        sA.AnimationName = animIdle;
    }

}
