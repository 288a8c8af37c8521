using UnityEngine;

public class RolledOver : MonoBehaviour {

    public GameObject Player;
    public GameObject Ball;

    public Sprite DogInBall;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Hides the player, shows DogInBall on the ball sprite and retags this object as DogeInBall.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Player.SetActive(false);
            Ball.GetComponent<SpriteRenderer>().sprite = DogInBall;
            this.transform.gameObject.tag = "DogeInBall";
        }
    }
}
