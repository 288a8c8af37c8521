using UnityEngine;

public class DisableMouse : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        Cursor.visible = false;
        // Locked also pins the cursor to the screen centre, applied once on Start.
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
