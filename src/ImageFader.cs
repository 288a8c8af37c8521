/*
 * Tints the Image on this object by checking each frame which of two buttons the EventSystem has
 * selected. Start caches the Image and, when firstSelected is set, starts it in the selected
 * color.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ImageFader : MonoBehaviour
{
    public Button buttonComponentActivate;
    public Button buttonComponentDeactivate;
    public bool firstSelected;

    [Header("Colors")]
    public Color selectedColor;
    public Color deselectedColor;

    Image thisImage;

    // Start is called before the first frame update
    void Start()
    {
        thisImage = GetComponent<Image>();

        if(firstSelected == true)
        {
            thisImage.color = selectedColor;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // If neither button is selected, the color stays as it was last set.
        if(EventSystem.current.currentSelectedGameObject == buttonComponentActivate.gameObject)
        {
            thisImage.color = selectedColor;
        }

        if (EventSystem.current.currentSelectedGameObject == buttonComponentDeactivate.gameObject)
        {
            thisImage.color = deselectedColor;
        }
    }
}
