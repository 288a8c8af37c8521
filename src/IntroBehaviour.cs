/*
 * Scripts an intro on an object that also carries the player's PlayerControllerScript and
 * Rigidbody2D. Entering a collider named TriggerNames[0] pushes the three goats right at 2, plays
 * destroyingSound and destroys that collider's object. Entering one named TriggerNames[1] gives
 * the same push, plays the particles, swaps FenceToDestroy for FenceToSpawn and sets isRunning, so
 * FixedUpdate drives the goats at 3. Hault then stops the camera and player for 3.2 seconds before
 * returning control and destroying every goat and the trigger object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class IntroBehaviour : MonoBehaviour
{
    /// <summary>
    /// Goats is indexed at 0, 1 and 2 directly, so it needs at least three entries; TriggerNames
    /// needs at least two.
    /// </summary>
    public GameObject[] Goats;
    public string[] TriggerNames;

    public GameObject FenceToDestroy;
    public GameObject FenceToSpawn;
    public GameObject MainCam;

    AudioSource aS;
    public AudioClip destroyingSound;

    public ParticleSystem DestroyPart;

    public SkeletonAnimation sA;

    bool isRunning;

    private void Awake()
    {
        aS = gameObject.GetComponent<AudioSource>();
        isRunning = false;
    }


    private void FixedUpdate()
    {
        // Destroyed Unity objects compare equal to null, so the Goats[0] test also stops this push
        // once the goats are gone.
        if (isRunning != false && Goats[0] != null)
        {
           
            Goats[0].GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
            Goats[1].GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
            Goats[2].GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == TriggerNames[0])
        {
            Goats[0].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
            Goats[1].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
            Goats[2].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);

            aS.PlayOneShot(destroyingSound);
            Destroy(other.gameObject);
        }
        if (other.name == TriggerNames[1])
        {
            Goats[0].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
            Goats[1].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
            Goats[2].GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
            aS.PlayOneShot(destroyingSound);
            DestroyPart.Play();
            FenceToDestroy.SetActive(false);
            FenceToSpawn.SetActive(true);
            isRunning = true;

            StartCoroutine(Hault(other.gameObject));
        }
    }

    public IEnumerator Hault(GameObject temp)
    {
        MainCam.GetComponent<SmoothCamera>().FollowActive = false;

        MainCam.GetComponent<SmoothCamera>().FollowActive = false;

        MainCam.GetComponent<SmoothCamera>().velocity = new Vector2(0, 0);
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        this.GetComponent<PlayerControllerScript>().CanMove = false;
        this.GetComponent<PlayerControllerScript>().CanJump = false;
        this.GetComponent<PlayerControllerScript>().Ismoving = 0;
        this.GetComponent<PlayerControllerScript>().GroundedI = 1;
        sA.AnimationName = "idle(jack)";
        // After the wait, camera follow stays off; only movement and jumping are given back.
        yield return new WaitForSeconds(3.2f);
        MainCam.GetComponent<SmoothCamera>().FollowActive = false;
        this.GetComponent<PlayerControllerScript>().CanMove = true;
        this.GetComponent<PlayerControllerScript>().CanJump = true;
        isRunning = false;
        for(int i = 0; i < Goats.Length; i++)
        {
            Destroy(Goats[i].gameObject);
        }
        Destroy(temp.gameObject);
    }
}
