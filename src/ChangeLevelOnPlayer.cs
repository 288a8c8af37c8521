/*
 * When the object this sits on enters a trigger tagged "Goal" or "WorldOneLoad", a coroutine
 * destroys the UI canvas and freezes this object's Rigidbody2D. It then raises the fadeT flag,
 * which FixedUpdate reads each physics step to push the fade object left at FadeSpeed and keep the
 * player's move and jump switched off. After a wait, the coroutine loads a scene: LevelToLoad for
 * a Goal trigger, or the scene name read from the trigger's OverworldWorldLoader for a
 * WorldOneLoad trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ChangeLevelOnPlayer : MonoBehaviour
{
    public string LevelToLoad;

    public GameObject fade;
    /// <summary>
    /// Set only by the ChangeLevel coroutines and never cleared here, so once true the fade keeps
    /// moving until the new scene replaces this one.
    /// </summary>
    bool fadeT;
    public Camera MainCamera;
    public GameObject Canvasui;

    [Range(25, 200)]
    public float FadeSpeed;
    public float fadeTime;
    public float duration = 12.0f;

    private void Awake()
    {
        

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Goal")
        {
            StartCoroutine(ChangeLevel());
        }
        if (other.gameObject.tag == "WorldOneLoad")
        {
            StartCoroutine(ChangeLevel(other.gameObject.GetComponent<OverworldWorldLoader>().leveltoLoad));
        }
    }

    private void FixedUpdate()
    {
        
            if(fadeT == true)
            {
                fade.GetComponent<Rigidbody2D>().velocity = new Vector2(-FadeSpeed, 0);
                this.GetComponent<PlayerControllerScript>().CanMove = false;
                this.GetComponent<PlayerControllerScript>().CanJump = false;
            }
        

    }

    IEnumerator ChangeLevel()
    {
        if (Canvasui != null)
        {
            Destroy(Canvasui);
        }
        
        fadeT = true;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        this.GetComponent<Rigidbody2D>().gravityScale = 0;

        // A fadeTime of 0, the default for an unset float, means a 2 second wait; any other value,
        // such as 1.5, waits that many seconds before the load.
        if (fadeTime == 0)
        {
            yield return new WaitForSeconds(2);
        }
        else
        {
            yield return new WaitForSeconds(fadeTime);
        }
        

        SceneManager.LoadScene(LevelToLoad);
    }
    IEnumerator ChangeLevel(string levelOveride)
    {
        if (Canvasui != null)
        {
            Destroy(Canvasui);
        }
        
        fadeT = true;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        this.GetComponent<Rigidbody2D>().gravityScale = 0;

        if (fadeTime == 0)
        {
            yield return new WaitForSeconds(2);
        }
        else
        {
            yield return new WaitForSeconds(fadeTime);
        }


        SceneManager.LoadScene(levelOveride);
    }

}
