/*
 * Stores one GameObject reference for other components to read.
 */
using UnityEngine;

public class ReferenceToCorrectGoatReplacement : MonoBehaviour
{
    public GameObject thisGoatReplacement;
}
