/*
 * Holds the prefab list and spawn parent that PlayerTriggers reads.
 */
using UnityEngine;

public class ObjectReferences : MonoBehaviour
{
    public GameObject[] OBJtoSpawn;
    public Transform LocationToSpawn;
}
