using UnityEngine;

/// <summary>
/// Platform that a TotemBehaviour moves; overide tells it that the totem drives its position.
/// </summary>
public class TranslatePlatform : MonoBehaviour
{
    public bool overide;
    public Rigidbody2D rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
}
