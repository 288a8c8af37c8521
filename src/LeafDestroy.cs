/*
 * When the player enters, plays the optional effect, changes BecomeGoat's sprite and destroys
 * ObjToDestroy.
 */
using UnityEngine;

public class LeafDestroy : MonoBehaviour
{
    public GameObject ObjToDestroy;
    public ParticleSystem effect;
    public GameObject BecomeGoat;
    public Sprite JalranoTestSprite1;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (effect != null)
            {
                effect.Play();
            }

            // BecomeGoat must have a SpriteRenderer, or this line throws before the destroy below.
            BecomeGoat.GetComponent<SpriteRenderer>().sprite = JalranoTestSprite1;
            //CleanUp
            Destroy(ObjToDestroy);
        }
    }

}
