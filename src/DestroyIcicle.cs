using UnityEngine;

public class DestroyIcicle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Schedules removal of this icicle 1.5 seconds later.
        Destroy(this.gameObject, 1.5f);
    }
}
