using UnityEngine;

/// <summary>
/// Keeps the camera behind and above its target at distance, farther back while goFar.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 25f;
    public float height = 8f;
    public float farDistance = 10f;
    public bool goFar;

    void LateUpdate()
    {
        float back = goFar ? distance + farDistance : distance;
        transform.position = target.position + new Vector3(0, height, -back);
        transform.LookAt(target);
    }
}
