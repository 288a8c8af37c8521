/*
 * When an object tagged "Player" enters this trigger, this sets FollowActive on mainCam's
 * SmoothCamera and on sC. It sets them to false when typeOfCameraInhibitor is "disable" or
 * "Disable", and to true when it is "enable" or "Enable". Any other value changes nothing.
 */
using UnityEngine;

public class DisableCameraFollowBoxCollider : MonoBehaviour
{
    public SmoothCamera sC;
    public GameObject mainCam;
    public string typeOfCameraInhibitor;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (typeOfCameraInhibitor == "disable" || typeOfCameraInhibitor == "Disable")
            {
                // Any exception from the mainCam lookup, such as mainCam being unassigned, is
                // caught and logged here, so sC is still set on the lines below.
                try
                {
                    mainCam.GetComponent<SmoothCamera>().FollowActive = false;
                }
                catch
                {
                    Debug.Log("help");
                }
                sC.FollowActive = false;
                sC.FollowActive = false;
                sC.FollowActive = false;
                sC.FollowActive = false;
                sC.FollowActive = false;
                print("in");
            }


            if (typeOfCameraInhibitor == "enable" || typeOfCameraInhibitor == "Enable")
            {
                try
                {
                    mainCam.GetComponent<SmoothCamera>().FollowActive = true;
                }
                catch
                {
                    Debug.Log("help");
                }
                sC.FollowActive = true;
                sC.FollowActive = true;
                sC.FollowActive = true;
                sC.FollowActive = true;
                print("in");
            }



        }
    }
}
