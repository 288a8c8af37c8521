using UnityEngine;

public class BloweyBloweyUppyUppy : MonoBehaviour
{
    public Rigidbody rb;
    public GameObject Ball;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(tag == "wind")
        {
            // One push of magnitude 1 along local up each time a trigger is entered.
            rb.AddForce(transform.up);
        }
    }
}
