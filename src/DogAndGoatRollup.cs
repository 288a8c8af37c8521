using UnityEngine;

public class DogAndGoatRollup : MonoBehaviour
{
    public GameObject Player;
    public GameObject Ball;
    public Sprite DogAndGoatInBall;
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
        if(other.tag == "Player")
        {
            Player.SetActive(false);
            Ball.GetComponent<SpriteRenderer>().sprite = DogAndGoatInBall;
            // The new tag tells BallDestroy to release both the dog and the goat when the ball
            // breaks.
            transform.gameObject.tag = "DogeAndGoatInBall";
        }
    }
}
