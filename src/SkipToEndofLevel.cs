/*
 * On N, moves the player, camera and up to two goats to endOfLevel. From World2Lev3 or World2Lev4
 * it also requests the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkipToEndofLevel : MonoBehaviour
{
    [Header("Where the player and goats should go to")]
    [Header("You must assign this!")]
    public Transform endOfLevel;
    [Header("You must assign this!")]
    public GameObject player;
    public GameObject[] goat;
    [Header("You must assign this if it is the overworld scene.")]
    public SmoothCamera sC;
    [Header("If anything other than 0 then the x position for...")]
    [Header("second goat will add this value")]
    public float secondGoatOffsetX;
    [Header("Leave this empty unless there are two goals")]
    public GameObject secondGoal;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.N)) {
            if(SceneManager.GetActiveScene().name == "World2Lev3") {
            print("Found yah");
            SceneManager.LoadScene("World2Lev4");
            }
            // SceneManager.LoadScene takes effect on the next frame, so the active name is
            // unchanged here and World2Lev3 does not also match this check.
            if(SceneManager.GetActiveScene().name == "World2Lev4") {
            print("Found yah");
            SceneManager.LoadScene("World2Lev5");
            }
            // Runs even when a load was just requested, repositioning objects in the scene that is
            // about to be replaced.
            LevelEnd();
        }
    }

    void LevelEnd(){
        if(endOfLevel != null){
            if (player != null){
                player.transform.position = endOfLevel.position;
            }
            if(sC != null){
                sC.FollowActive = true;
                sC.transform.position = player.transform.position;
            }

            // The catch turns a goat array that is null or shorter than two into a log message;
            // with one entry, goat[0] is still moved.
            try{
            if(goat[0] != null){
                goat[0].transform.position = endOfLevel.position;
            }
            if(goat[1] != null){
                goat[1].transform.position = endOfLevel.position;
                // Later assignments win: secondGoal beats the offset, which beats endOfLevel. With
                // endOfLevel at x 10 and an offset of 2, goat 1 lands at x 12.
                if(secondGoatOffsetX != 0){
                    goat[1].transform.position = new Vector3(endOfLevel.position.x + secondGoatOffsetX, endOfLevel.position.y, endOfLevel.position.z);
                }
                if(secondGoal != null){
                    goat[1].transform.position = secondGoal.transform.position;
                }

            }
            } catch {
            print("No goats to move");
            }
    }

}
}
