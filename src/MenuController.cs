/*
 * Each public method loads one scene by its name: "1", "2" or "3".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public void LoadLv1()
    {
        SceneManager.LoadScene("1");
    }
    public void LoadLv2()
    {
        SceneManager.LoadScene("2");
    }
    public void LoadLv3()
    {
        SceneManager.LoadScene("3");
    }
}
