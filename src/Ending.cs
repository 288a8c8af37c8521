/*
 * When the player enters this trigger, this shows endingspawnGuy, switches every SkeletonAnimation
 * in sA to "Victory_Dance", waits timeOnScreen seconds and loads the "Credits" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
    public GameObject endingspawnGuy;
    public float timeOnScreen;
    public SkeletonAnimation[] sA;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            endingspawnGuy.SetActive(true);
            // Each player entry starts another End coroutine, and each one loads Credits when its
            // own wait ends.
            StartCoroutine(End());
        }
    }






    public IEnumerator End()
    {
        for (int i = 0; i < sA.Length; ++i)
        {
            sA[i].AnimationName = "Victory_Dance";
        }
        endingspawnGuy.SetActive(true);
        yield return new WaitForSeconds(timeOnScreen);
        SceneManager.LoadScene("Credits");
    }
}
