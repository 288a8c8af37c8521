using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Colours the text according to whether its button is the EventSystem's current selection, for
/// keyboard or pad menus.
/// </summary>
public class TextFader : MonoBehaviour
{
    public Button buttonComponent;
    private Text textComponent;
    public Color selectedColor;
    public Color deselectedColor;
    // Start is called before the first frame update
    void Start()
    {
        textComponent = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
       // Needs an active EventSystem; EventSystem.current is null without one.
       if (EventSystem.current.currentSelectedGameObject == buttonComponent.gameObject)
        {
            textComponent.color = selectedColor;
        } else
        {
            textComponent.color = deselectedColor;
        }
    }
}
