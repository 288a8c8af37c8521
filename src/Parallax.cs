using UnityEngine;

public class Parallax : MonoBehaviour {

	//Parallax This code mimics 2.5D game perspective by varrying the speed of multiple objects

	public Transform[] backgrounds;		//Array (list) of all the back and foregrounds to be parallaxed
	private float[] ParScales;				//The proportion spped the objects will change with camera movement
	public  float smoothing;				//How smooth the parallax effect will be, greater values = less.
	private Transform Cam;				//Reference to the main cameras transform
	private Vector3 previousCamPos;		//The position of camera in the previous frame

	// Use this for initialization
	void Awake () {
		previousCamPos = transform.position;


		//Assigning the parallax scales
		ParScales = new float[backgrounds.Length];
		for (int i = 0; i < ParScales.Length; i++){
			// A background at z = 5 gets scale -5 and one at z = -2 gets 2, so objects on opposite
			// sides of z = 0 move in opposite directions.
			ParScales[i] = backgrounds[i].position.z * -1;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {

		for (int i = 0; i < backgrounds.Length; i++){
			// Camera moved 1 unit right with scale 2 and smoothing 4: delta -1 * 0.5 moves the
			// layer 0.5 units left. Smoothing must not be zero.
			Vector3 Utility = (previousCamPos - transform.position) * (ParScales[i] / smoothing); 	//Parallax is opposite of position. so we subtract
			backgrounds[i].position = new Vector3(backgrounds[i].position.x + Utility.x, backgrounds[i].position.y + Utility.y,
													backgrounds[i].position.z + Utility.z);
		}
		// Stored after the loop so every layer uses the same camera delta this frame.
		previousCamPos = transform.position;
	}



}
