using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonSwitch : MonoBehaviour
{
    // Start is called before the first frame update
    private  void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    public void SwitchButton(Button button)
    {
        // Needs an EventSystem in the scene; keyboard and controller navigation continues from
        // this button.
        EventSystem.current.SetSelectedGameObject(button.gameObject);
    }
}
