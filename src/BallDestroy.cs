using UnityEngine;

public class BallDestroy : MonoBehaviour
{
    public GameObject Ball;
    public GameObject Player;
    public GameObject Goat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The tag checked is this object's own, set by the rollup scripts; a Breaker trigger
        // releases whoever is inside.
        if((tag == "DogeInBall") && (other.tag == "Breaker"))
        {
            Player.SetActive(true);
            Ball.SetActive(false);
        }
        if ((tag == "DogeAndGoatInBall") && (other.tag == "Breaker"))
        {
            Player.SetActive(true);
            Goat.SetActive(true);
            Ball.SetActive(false);
        }
    }
}
