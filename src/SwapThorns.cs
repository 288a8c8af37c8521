/*
 * On each physics step, sets two object groups to opposite active states based on SwapThorn. False
 * shows ThornStartActive and hides ThornStartFalse; true does the reverse. The player's bark
 * toggles SwapThorn.
 */
using UnityEngine;

public class SwapThorns : MonoBehaviour
{

    public bool SwapThorn;
    public bool CanSwapThorn;
    public GameObject[] ThornStartActive;
    public GameObject[] ThornStartFalse;

    private void Awake() {
        // Resetting here makes every scene load start with ThornStartActive shown.
        SwapThorn = false;
        print("start");
        CanSwapThorn = true;
    }

     void FixedUpdate() {
         // The whole swap is skipped while the first ThornStartActive entry is unassigned.
         if (ThornStartActive[0] != null)
         {
        if (SwapThorn) {
            print("SwapThorn");
            for (int k=0; k<ThornStartActive.Length; k++)
            {
                  ThornStartActive[k].SetActive(false);
            }
            for (int k=0; k<ThornStartFalse.Length; k++)
            {
                  ThornStartFalse[k].SetActive(true);
            }
        }

        if (!SwapThorn) {
                         print("!SwapThorn");

            for (int k=0; k<ThornStartActive.Length; k++)
            {
                  ThornStartActive[k].SetActive(true);
            }
            for (int k=0; k<ThornStartFalse.Length; k++)
            {
                  ThornStartFalse[k].SetActive(false);
            }
        }
        }
    }
}
