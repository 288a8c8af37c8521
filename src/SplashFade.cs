/*
 * Fades splashImage in from zero alpha, holds it, fades it out and then loads loadLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashFade : MonoBehaviour {

    public Image splashImage;
    public string loadLevel;
    public float waitTime = 2.5f; // Wait timer.
    public float fadeInTime = 1.5f; // Fade in time.
    public float fadeOutTime = 2.5f; // Fade out time.
 
 
    /// <summary>
    /// As a coroutine, Start waits twice waitTime before loading, which is 5 seconds with the
    /// defaults.
    /// </summary>
    IEnumerator Start() {
        splashImage.canvasRenderer.SetAlpha(0f);

        FadeIn();

        yield return new WaitForSeconds(waitTime);

        FadeOut();

        // This wait uses waitTime rather than fadeOutTime; with the defaults both are 2.5, so the
        // load comes as the fade ends.
        yield return new WaitForSeconds(waitTime);

        SceneManager.LoadScene(loadLevel);

    }

    void FadeIn()
    {
        splashImage.CrossFadeAlpha(1, fadeInTime, false);
    }

    void FadeOut()
    {
        splashImage.CrossFadeAlpha(0.0f, fadeOutTime, false);
    }
 
}
