/*
 * Runs a standalone quit prompt. The quit button opens the confirmation panel with focus on No, No
 * hides the panel and returns focus to the quit button, and Yes logs a message and calls
 * Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class QuitConfirmation : MonoBehaviour
{
    public Button NoButton;
    public Button YesButton;
    public Button QuitButton;
    public bool confoff;
    public GameObject ConfirmationGameObject;
    
    // Start is called before the first frame update
    void Start()
    {
        confoff = true;

        Button yesButton = YesButton.GetComponent<Button>();
        yesButton.onClick.AddListener(YesOnClick);

        Button noButton = NoButton.GetComponent<Button>();
        noButton.onClick.AddListener(NoOnClick);

        Button quitButton = QuitButton.GetComponent<Button>();
        quitButton.onClick.AddListener(QuitOnClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void YesOnClick()
    {
        print("Quit Game");
        // Application.Quit does nothing inside the editor, so there the printed message is the
        // only visible sign that Yes was pressed.
        Application.Quit();
    }

    void NoOnClick()
    {
        EventSystem.current.SetSelectedGameObject(QuitButton.gameObject);
        ConfirmationGameObject.SetActive(false);
    }

    void QuitOnClick()
    {
        ConfirmationGameObject.SetActive(true);
        EventSystem.current.SetSelectedGameObject(NoButton.gameObject);
    }
}
