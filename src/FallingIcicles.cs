using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingIcicles : MonoBehaviour {

    public GameObject Icicle;

	// Use this for initialization
	void Start () {
        StartCoroutine(Icicles());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Spawns one Icicle as a child every 2 seconds, then starts itself again, so spawning repeats
    /// while this object is active.
    /// </summary>
    IEnumerator Icicles()
    {
        yield return new WaitForSeconds(2);
        Instantiate(Icicle, transform);
        StartCoroutine(Icicles());
    }   
}
