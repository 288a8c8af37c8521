using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnEnterPlayAudio : MonoBehaviour
{
    // This script will play a sound if the trigger
    // collides with an object with a tag of "Player"

    //This script will also play an animation on the object that
    //has a skelal animation component

    bool hasHappened;

    //Private access to the audio
    AudioSource aS;

    //spine idle animation
    Spine.Unity.SkeletonAnimation sA;

    
    private void Awake() {
        sA = GetComponent<Spine.Unity.SkeletonAnimation>();
        aS = GetComponent<AudioSource>();
        hasHappened = false;
    }

    void OnTriggerEnter2D(Collider2D other) {
        // hasHappened makes this a one-time trigger per object lifetime.
        if(other.tag == "Player" && hasHappened == false){
            hasHappened = true;
            aS.Play();
            if(sA != null)
            StartCoroutine(AnimChange());
        }
    }


    //This code will play the ring animation from goat but keep it idle for the rest of it's
    //life
    private IEnumerator AnimChange() {
        sA.AnimationName = "Ring";
        yield return new WaitForSeconds(1.2f);
        sA.AnimationName = "Idle";
    }
}
