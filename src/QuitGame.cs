/*
 * Provides a click handler that quits the running application.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public void ClickExit() {
        Application.Quit();
    }
}
