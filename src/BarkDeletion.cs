/*
 * Destroys its own GameObject 0.6 seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarkDeletion : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(Delete());
    }

    IEnumerator Delete()
    {
        yield return new WaitForSeconds(.6f);
        Destroy(this.gameObject);
    }

}
