/*
 * Keeps one instance across scene loads and loads scenes on key presses: Home loads MainMenu, and
 * U, I, O and P load LevelSkips entries 0 to 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PresentationCheats : MonoBehaviour
{
    public string[] LevelSkips;
    // The copy kept across loads; one that a reloaded scene brings along is destroyed.
    static PresentationCheats kept;
    private void Awake() {
        // A later copy's Awake finds kept already set and destroys its own object, so each key
        // press loads only once.
        if (kept != null) {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.Home)){
                SceneManager.LoadScene("MainMenu");
            }
        if (Input.GetKeyDown(KeyCode.U)){
                // LevelSkips needs four entries for P to work.
                SceneManager.LoadScene(LevelSkips[0]);
            }
        if (Input.GetKeyDown(KeyCode.I)){
                SceneManager.LoadScene(LevelSkips[1]);
            }
        if (Input.GetKeyDown(KeyCode.O)){
                SceneManager.LoadScene(LevelSkips[2]);
            }
            if (Input.GetKeyDown(KeyCode.P)){
                SceneManager.LoadScene(LevelSkips[3]);
            }
    }
}
