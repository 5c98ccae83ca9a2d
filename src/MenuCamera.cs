/*
 * Moves the garage camera around the target car. For the first two seconds LateUpdate eases it to
 * a point behind and above the target, and after that it orbits. Drags set xOffset and yOffset1
 * from the pointer's per-frame movement, and both halve every frame. With no drag, LateUpdate
 * keeps a slow spin in the direction of the last horizontal drag. Input counts only while
 * GarageUIController._garageUi.cameraEffectCanPlay is true, and Update stops entirely while
 * popupShowing is set.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
    public Transform target;
    public float smooth = 0.03f;
    public float distance = 5.0f;
    float yVelocity;

    float tapStartTime, tapEndTime;

    bool isTap = false;

    public float speed;

    public float yOffset;
    public float yOffset1;

    bool _rotateAround = false;

    Vector3 initialPos = Vector3.zero;
    [SerializeField]
    float response = 2f;
    bool isSingleTouchEnabled = false;

    float xDiff = 0;
    float yDiff = 0;

    /// <summary>
    /// While set, only Update returns early; LateUpdate still runs.
    /// </summary>
    public static bool popupShowing;

    float xOffset = 0f;

    float touchRightLimit;
    float touchLeftLimit;

    float lastXDiff = 0;

    Transform _tempTransform;

    void Start()
    {
        touchLeftLimit = 0;
        touchRightLimit = Screen.width;
        Invoke("StartRotateAround", 2f);
    }

    void StartRotateAround()
    {
        _rotateAround = true;
    }

    /// <summary>
    /// SetCarDetails sends this message name. It adds a -180 kick to the orbit speed, which then
    /// halves every frame.
    /// </summary>
    void MoveTheCamera()
    {
        xOffset -= 180;
    }
    void Update()
    {
        if (popupShowing) return;

        Vector3 angles = transform.localEulerAngles;
        // Pitch is clamped to the range 0 to 50 degrees every frame.
        angles.x = Mathf.Clamp(angles.x, 0, 50);
        transform.localEulerAngles = angles;

        if (_rotateAround)
        {

            // Turns xOffset * 10 degrees per second; for example, xOffset 6 turns 60 degrees per
            // second.
            transform.RotateAround(target.transform.position, Vector3.up, xOffset * 10 * Time.deltaTime);


            // Vertical drags tilt the camera down only while its pitch is below 30 degrees, and up
            // only while it is above 5.
            if (yOffset1 < 0)
            {
                if (transform.localEulerAngles.x < 30)
                {
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10 * Time.deltaTime);
                }
            }
            else if (yOffset1 > 0)
            {
                if (transform.localEulerAngles.x > 5)
                {
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10 * Time.deltaTime);
                }
            }
            // GarageUIController._garageUi is read here, so an enabled garage controller must
            // exist while the camera orbits.
            if (Input.GetMouseButton(0) && GarageUIController._garageUi.cameraEffectCanPlay)
            {
                if (Input.mousePosition.x > touchLeftLimit && Input.mousePosition.x < touchRightLimit)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        initialPos = Input.mousePosition;
                        isSingleTouchEnabled = true;
                    }
                    if (Input.GetMouseButtonUp(0) && isSingleTouchEnabled)
                    {
                        isSingleTouchEnabled = false;
                    }
                }
                else
                {
                    isSingleTouchEnabled = false;
                }
            }
            else
            {
                isSingleTouchEnabled = false;
            }
        }

        // A tap starts only when GarageClick.touched is set and swipe control is off; releasing
        // clears touched.
        if (Input.GetMouseButtonDown(0) && GarageUIController._garageUi.cameraEffectCanPlay && GarageClick.touched && !SwipeScript.canControl)
        {
            isTap = true;
            tapStartTime = Time.time;
        }

        if (Input.GetMouseButtonUp(0) && isTap)
        {
            GarageClick.touched = false;
            isTap = false;
            tapEndTime = Time.time;

            if (tapEndTime - tapStartTime < 0.2f)
            {
            }
        }

        if (isSingleTouchEnabled && GarageUIController._garageUi.cameraEffectCanPlay)
        {
            xDiff = Input.mousePosition.x - initialPos.x;
            if (xDiff != 0)
            {
                lastXDiff = xDiff;
            }
            yDiff = Input.mousePosition.y - initialPos.y;
            // initialPos moves every frame, so xDiff and yDiff are per-frame deltas, not distances
            // from the press.
            initialPos = Input.mousePosition;

            if (Mathf.Abs(xDiff) > 0.01f)
            {
                xOffset = xDiff * response;
            }

            if (Mathf.Abs(yDiff) > 0.01f)
            {
                yOffset1 = yDiff * response;
            }
            yOffset1 = Mathf.Clamp(yOffset1, -10, 10);

        }
        // Halving every frame makes a drag's turn fade quickly: 6, 3, 1.5 and so on.
        xOffset *= 0.5f;
        yOffset1 *= 0.5f;
    }

    void LateUpdate()
    {
        // Before orbiting starts, the camera eases to a point behind and above the target, rotated
        // by the target's smoothed y angle.
        if (!_rotateAround)
        {
            float yAngle = Mathf.SmoothDampAngle(transform.localEulerAngles.y, target.localEulerAngles.y, ref yVelocity, smooth);
            Vector3 position = target.position;
            position += Quaternion.Euler(0f, yAngle, 0f) * new Vector3(0f, yOffset, -distance);
            transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * speed * 10);
            transform.LookAt(target);
        }
        // With no drag, xOffset becomes ±0.05 * response, which is 0.1 with response 2. Update
        // turns 1 degree per second and halves it, and LateUpdate restores it. When lastXDiff is 0
        // or negative, for example before any drag, the spin goes the negative way.
        if (!isSingleTouchEnabled && _rotateAround)
        {
            if (lastXDiff > 0)
            {
                xDiff = 0.05f;
            }
            else
            {
                xDiff = -0.05f;
            }
            xOffset = xDiff * response;
        }
    }
}
