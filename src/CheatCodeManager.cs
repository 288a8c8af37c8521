/*
 * Buttons for cheats: show or hide the cheat panel, reload scenes by name, step the player through
 * Checkpoints and switch its gravity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheatCodeManager : MonoBehaviour {

    public GameObject player;

    public int IfCheatCodeEnabled;
    public GameObject CheatCodes;

    public Transform[] Checkpoints;

    public int CurrentCheckpoint;

    public void ActivateCHeats()
    {
        CheatCodes.SetActive(true);
    }

    public void DeactivateCHeats()
    {
        CheatCodes.SetActive(false);
        // Hiding the panel also restores gravity in case moon jump was left on.
        player.GetComponent<Rigidbody2D>().gravityScale = 1;
    }

    public void RestartLevel()
    {
        SceneManager.LoadScene("Ms3Scene1");
    }
    public void MenuLevel()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void GoToNextCheckpoint()
    {
        // Teleports first, then advances. With three checkpoints, repeated calls visit 0, 1, 2, 2,
        // and so on, staying at the last one.
        player.transform.position = Checkpoints[CurrentCheckpoint].transform.position;

        if(CurrentCheckpoint < Checkpoints.Length - 1)
        {
            CurrentCheckpoint += 1;
        }
    }

    public void MoonJumpActive()
    {
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
    }

    public void MoonJumpDeactivate()
    {
        player.GetComponent<Rigidbody2D>().gravityScale = 1;
    }
}
