using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persists across scenes so the skip keys work everywhere. Each key needs its LevelSkips index
/// filled: U through P use indices 0 to 3.
/// </summary>
public class PresentationCheats : MonoBehaviour
{
    public string[] LevelSkips;
    private void Awake() {
        DontDestroyOnLoad(gameObject);
    }

    private void Update() {
        if (Input.GetKey(KeyCode.Home)){
                SceneManager.LoadScene("MainMenu");
            }
        if (Input.GetKey(KeyCode.U)){
                SceneManager.LoadScene(LevelSkips[0]);
            }
        if (Input.GetKey(KeyCode.I)){
                SceneManager.LoadScene(LevelSkips[1]);
            }
        if (Input.GetKey(KeyCode.O)){
                SceneManager.LoadScene(LevelSkips[2]);
            }
            if (Input.GetKey(KeyCode.P)){
                SceneManager.LoadScene(LevelSkips[3]);
            }
    }
}
