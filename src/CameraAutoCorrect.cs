/*
 * Keeps a 16:9 view width by scaling the orthographic size against the real aspect.
 */
using UnityEngine;

public class CameraAutoCorrect : MonoBehaviour {

    private float camerHeight = 8.36f;
    private float DesiredAspect = 1.7777778f;
    private float Aspect;
    private float Ratio;
    public bool toDesiredAspect;

    // Use this for initialization
    void Awake () {
        toDesiredAspect = true;
    }
	
	void FixedUpdate () {
		if(toDesiredAspect)
        {
            Aspect = this.gameObject.GetComponent<Camera>().aspect;
            // For a 4:3 screen, the ratio is 1.778 / 1.333 = 1.333, so the size becomes 11.15.
            // That gives the same width as 8.36 at 16:9.
            Ratio = DesiredAspect / Aspect;
            this.gameObject.GetComponent<Camera>().orthographicSize = camerHeight * Ratio;
        }
	}
}
