/*
 * Loads a named scene after setting the fade animator's FadeNow flag, playing HayRoll and waiting
 * 1.3 seconds. The flag is cleared just before the load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenSwitch : MonoBehaviour
{
    public AudioSource HayRoll;
    public GameObject fade;
    /// <summary>
    /// Static, so if several ScreenSwitch objects exist, the last one to run Awake decides which
    /// animator is used.
    /// </summary>
    public static Animator FadeOut;

    private void Awake() {
        FadeOut = fade.GetComponent<Animator>();
    }

    public void SwitchScreen(string sceneName)
    {
        StartCoroutine(SwitchScreenAudio(sceneName));
    }

    public IEnumerator SwitchScreenAudio(string sceneName) {
        FadeOut.SetBool("FadeNow", true);
        HayRoll.Play();
        yield return new WaitForSeconds(1.3f);
        FadeOut.SetBool("FadeNow", false);
        SceneManager.LoadScene(sceneName);
    }

    public void OnHover()
    {
      
    }
    
}
