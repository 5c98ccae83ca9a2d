using UnityEngine;

/// <summary>
/// While canControl is true (a store page is open), a sideways drag slides this object sideways by
/// the same share of the screen.
/// </summary>
public class SwipeScript : MonoBehaviour
{
    public static bool canControl;

    Vector3 lastPos;

    void Update()
    {
        if (!canControl)
        {
            return;
        }
        if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0))
        {
            Vector3 _pos = transform.position;
            _pos.x += (Input.mousePosition.x - lastPos.x) / Screen.width;
            transform.position = _pos;
        }
        lastPos = Input.mousePosition;
    }
}
