using UnityEngine;

public class DontDelete : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        
    }

    private void Update()
    {
        // Keeps this object across scene loads from its first Update on.
        DontDestroyOnLoad(this.gameObject);
    }
}
