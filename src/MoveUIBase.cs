using UnityEngine;

/// <summary>
/// A UI piece that starts out of view, slides in to the place the scene gave it on CallStart and
/// back out on Reverse. It slides in unscaled time, so it also moves while the game is paused.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
    public Vector3 hiddenOffset = new Vector3(2f, 0, 0);
    public float slideTime = 0.3f;

    Vector3 _shownPos;
    Vector3 _target;

    void Awake()
    {
        _shownPos = transform.position;
        _target = _shownPos + hiddenOffset;
        transform.position = _target;
    }

    public void CallStart()
    {
        _target = _shownPos;
    }

    public void Reverse()
    {
        _target = _shownPos + hiddenOffset;
    }

    void Update()
    {
        float speed = hiddenOffset.magnitude / slideTime;
        transform.position = Vector3.MoveTowards(transform.position, _target, speed * Time.unscaledDeltaTime);
    }
}
