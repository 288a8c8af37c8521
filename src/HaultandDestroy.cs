using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HaultandDestroy : MonoBehaviour
{
    private GameObject player;


    private void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Locks player movement for three seconds. player is only set by the trigger below, so calling
    /// this before that fails.
    /// </summary>
    public IEnumerator Hault()
   {
        player.GetComponent<PlayerControllerScript>().CanMove = false;
        yield return new WaitForSeconds(3);
        player.GetComponent<PlayerControllerScript>().CanMove = true;
   }

   /// <summary>
   /// Each entry restarts the lock, ending an earlier one so it cannot re-enable movement early.
   /// </summary>
   private void OnTriggerEnter2D(Collider2D other)
   {
        if(other.tag == "Player")
        {
            player = other.gameObject;
            StopAllCoroutines();
            StartCoroutine(Hault());
        }
   }

}
