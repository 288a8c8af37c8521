/*
 * Picks a PlayerPrefs key from worldToLoad on Awake and creates it as zero if it is missing. It
 * then shows the stored value out of three in worldUiText's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverworldWorldLoader : MonoBehaviour
{
    [Range(1,3)] public int worldToLoad;
    private int worldLocalProg;
    string worldKey; 
    public GameObject worldUiText;
    public GameObject worldUiImage;
    public ParticleSystem worldPart;
    public string leveltoLoad;

    void Awake()
    {
        // Values outside 1 to 3 match no case and leave worldKey unset.
        switch(worldToLoad){
            case 1: 
            worldKey = "worldOneGlobal";
            print("WorldKey is worldOneGlobal");
            break;
            case 2:
            worldKey = "worldTwoGlobal";
            print("WorldKey is worldTwoGlobal");
            break;
            case 3:
            worldKey = "worldThreeGlobal";
            print("WorldKey is worldThreeGlobal");
            break;
        }

        if(!PlayerPrefs.HasKey(worldKey)){
            PlayerPrefs.SetInt(worldKey, 0);
            print("The world key " + worldKey + "has been set to 0.");
        }
        worldLocalProg = PlayerPrefs.GetInt(worldKey);
        // For example, a stored 2 is shown as "2 / 3 ".
        worldUiText.GetComponent<Text>().text = worldLocalProg + " / 3 ";
    }
}
