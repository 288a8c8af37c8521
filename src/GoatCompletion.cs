/*
 * Ends a level once goatsAtGoal equals numOfGoats; this class never changes either count. It shows
 * gameVictory, starts the fade after 1 second, and loads LevelToLoad 6 seconds later. While
 * fading, each physics step pushes the fade object left at FadeSpeed and holds PlayerC still, with
 * movement and jumping off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoatCompletion : MonoBehaviour
{
    public int numOfGoats;
    public int goatsAtGoal;


   
    [Range(25, 200)]
    public float FadeSpeed;
    public GameObject fade;
    
    bool fadeT;
    public GameObject PlayerC;

    public string LevelToLoad;
    public GameObject gameVictory;
    bool levelEnding;

    private void FixedUpdate()
    {

        if (fadeT)
        {
            fade.GetComponent<Rigidbody2D>().velocity = new Vector2(-FadeSpeed, 0);
            PlayerC.GetComponent<PlayerControllerScript>().CanMove = false;
            PlayerC.GetComponent<PlayerControllerScript>().CanJump = false;
            PlayerC.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }

        // The level end starts once, on the first physics step the counts match.
        if (goatsAtGoal == numOfGoats && !levelEnding)
        {
            levelEnding = true;
            StartCoroutine(StartLevelEnd());
        }
    }

    public IEnumerator StartLevelEnd()
    {
        if (gameVictory != null)
        { gameVictory.SetActive(true); }
        
        // The two waits add up to 7 seconds from the matching counts to the scene load.
        yield return new WaitForSeconds(1);

        fadeT = true;
        yield return new WaitForSeconds(6);

        
        SceneManager.LoadScene(LevelToLoad);

    }
}
