using UnityEngine;
using UnityEngine.SceneManagement;

public class EscBack : MonoBehaviour
{
    /// <summary>
    /// Must name a scene included in the build settings.
    /// </summary>
    public string leveltoload;

    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        // GetKeyDown is true only on the press frame, so holding triggers one load.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Joystick1Button1))
        {
            SceneManager.LoadScene(leveltoload);
        }
    }
}
