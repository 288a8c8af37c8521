using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeInb : MonoBehaviour
{
    public float min = 0.0f;
    public float max = 1.0f;
    public float duration = 5.0f;
    float starttime;
    // Start is called before the first frame update
    void Start()
    {
        starttime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // t grows past 1 after duration seconds; SmoothStep clamps, so alpha then sits at max.
        float t = (Time.time - starttime) / duration;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,Mathf.SmoothStep(min, max, t));
        // Exact float comparison; it holds once t reaches 1 because SmoothStep then returns max
        // itself.
        if (gameObject.GetComponent<SpriteRenderer>().color.a == max )
        {
            
            SceneManager.LoadScene("Menu");
        }
    }
}
