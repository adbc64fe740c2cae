/*
 * Keeps this object at the offset from target it had on Start, reapplied each LateUpdate.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Transform target;

    Vector3 offset;

    void Start()
    {
        offset = transform.position - target.position;
    }
    private void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
