/*
 * Runs a pause menu and a shared yes/no confirmation panel: Start wires the button clicks and
 * Update reads Escape or joystick button 7. Two flags hold the state: menuoff is true while the
 * pause panel is hidden, and confoff is true while the confirmation panel is hidden. Quit, Menu,
 * Level and Restart each open the confirmation and record the pending action in ConfirmationType.
 * Yes carries out that action, while No or Escape closes the panel and gives focus back to the
 * button that opened it. Pausing sets Time.timeScale to 0; Resume, Yes and Escape from the pause
 * menu set it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PauseMenu : MonoBehaviour
{
    public GameObject PauseGameObject;
    public GameObject ConfirmationGameObject;
    /// <summary>
    /// Start sets both flags to true, meaning nothing is open, and that is the only state in which
    /// Escape pauses.
    /// </summary>
    [HideInInspector]
    public bool menuoff;
    public bool confoff;
    [HideInInspector]
    public string ConfirmationType;
    public Button ResumeButton;
    public Button QuitButton;
    public Button MenuButton;
    public Button LevelButton;
    public Button RestartButton;
    public Button NoButton;
    public Button YesButton;
    AudioSource buttonPress;

    // Start is called before the first frame update
    void Start()
    {
        buttonPress = GetComponent<AudioSource>();

        // Time.timeScale carries over between scene loads, so it is set back to 1 here in case the
        // scene was loaded while paused.
        Cursor.lockState = CursorLockMode.Locked;
        Time.timeScale = 1f;
        menuoff = true;
        confoff = true;
    

        Button resumeButton = ResumeButton.GetComponent<Button>();
        resumeButton.onClick.AddListener(ResumeOnClick);

        Button quitButton = QuitButton.GetComponent<Button>();
        quitButton.onClick.AddListener(QuitOnClick);

        Button menuButton = MenuButton.GetComponent<Button>();
        menuButton.onClick.AddListener(MenuOnClick);

        Button levelButton = LevelButton.GetComponent<Button>();
        levelButton.onClick.AddListener(LevelOnClick);

        Button restartButton = RestartButton.GetComponent<Button>();
        restartButton.onClick.AddListener(RestartOnClick);

        Button yesButton = YesButton.GetComponent<Button>();
        yesButton.onClick.AddListener(YesOnClick);

        Button noButton = NoButton.GetComponent<Button>();
        noButton.onClick.AddListener(NoOnClick);
    }

    void ResumeOnClick()
    {
        if(buttonPress != null)
        {
            buttonPress.Play();
        }

        this.menuoff = true;
        Time.timeScale = 1f;
        PauseGameObject.SetActive(false);
    }

    void QuitOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        // Confirmation runs before ConfirmationType is set, but both happen in the same click, so
        // the type is in place before Yes or No can be pressed.
        Confirmation();
        ConfirmationType = "Quit";
    }

    void MenuOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        Confirmation();
        ConfirmationType = "Menu";
    }

    void LevelOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        Confirmation();
        ConfirmationType = "Level";
    }

    void RestartOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        Confirmation();
        ConfirmationType = "Restart";
    }

    void NoOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        // Gives focus back to whichever button opened the panel; if no type was recorded, the
        // selection is left unchanged.
        if (ConfirmationType == "Quit")
        {
            EventSystem.current.SetSelectedGameObject(QuitButton.gameObject);
        }

        if (ConfirmationType == "Menu")
        {
            EventSystem.current.SetSelectedGameObject(MenuButton.gameObject);
        }

        if (ConfirmationType == "Level")
        {
            EventSystem.current.SetSelectedGameObject(LevelButton.gameObject);
        }

        if (ConfirmationType == "Restart")
        {
            EventSystem.current.SetSelectedGameObject(RestartButton.gameObject);
        }

        confoff = true;
        ConfirmationGameObject.SetActive(false);
    }

    void YesOnClick()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        // The time scale is restored before any scene load, because it persists across loads and
        // the new scene would otherwise start frozen.
        confoff = true;
        Time.timeScale = 1f;

        if (ConfirmationType == "Quit")
        {
            Application.Quit();
        }

        if (ConfirmationType == "Menu")
        {
            SceneManager.LoadScene("MainMenu");
        }

        if (ConfirmationType == "Level")
        {
            SceneManager.LoadScene("LevelSelect");
        }

        if (ConfirmationType == "Restart")
        {
            // Reloads the current scene by its build index.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void Confirmation()
    {
        if (buttonPress != null)
        {
            buttonPress.Play();
        }
        confoff = false;
        ConfirmationGameObject.SetActive(true);
        // Focus starts on No, so an immediate submit press cancels instead of confirming.
        EventSystem.current.SetSelectedGameObject(NoButton.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

        // Escape acts in three ways. With both panels hidden, it pauses. With the confirmation
        // open, it closes only that panel, as No does. Otherwise it closes the pause menu and
        // resumes.
        if ((Input.GetKeyDown(KeyCode.Escape)) || (Input.GetKeyDown(KeyCode.JoystickButton7)))
        {

            if ((menuoff) && (confoff))
            {
                menuoff = false;
                // A timeScale of 0 stops scaled time, such as physics and Time.deltaTime, but
                // Update and UI input keep running, so the menu still responds.
                Time.timeScale = 0f;
                PauseGameObject.SetActive(true);
                EventSystem.current.SetSelectedGameObject(ResumeButton.gameObject);
            }
            else
            {
                if (confoff == false)
                {
                    if (ConfirmationType == "Quit")
                    {
                        EventSystem.current.SetSelectedGameObject(QuitButton.gameObject);
                    }

                    if (ConfirmationType == "Menu")
                    {
                        EventSystem.current.SetSelectedGameObject(MenuButton.gameObject);
                    }

                    if (ConfirmationType == "Level")
                    {
                        EventSystem.current.SetSelectedGameObject(LevelButton.gameObject);
                    }

                    if (ConfirmationType == "Restart")
                    {
                        EventSystem.current.SetSelectedGameObject(RestartButton.gameObject);
                    }
                    confoff = true;
                    ConfirmationGameObject.SetActive(false);
                }
                else
                {
                    menuoff = true;
                    Time.timeScale = 1f;
                    PauseGameObject.SetActive(false);
                }
            }
        }
    }
}
