/*
 * Follows ParentTransform each physics step, sitting 0.048 units below it.
 */
using UnityEngine;

public class CopyPosition : MonoBehaviour
{

    public Transform ParentTransform;

    void FixedUpdate()
    {
        transform.position = new Vector3(ParentTransform.position.x, (ParentTransform.position.y - 0.048f), ParentTransform.position.z);
    }
}
