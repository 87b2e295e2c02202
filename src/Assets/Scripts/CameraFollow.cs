/*
 * Each frame moves the camera part of the way toward the target's position minus offset, which
 * smooths the follow.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float speed;
    public GameObject target;
    public Vector3 offset;

    void Update()
    {
        Vector3 destination = target.transform.position - offset;
        transform.position = Vector3.Lerp(transform.position, destination, speed * Time.deltaTime);
    }
}
