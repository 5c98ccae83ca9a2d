/*
 * Each frame, colours the main camera background, or _textTarget when set, from the red, green and
 * blue values. Only red animates, and only while blinkRed is set.
 */
using UnityEngine;

public class ColorValue : MonoBehaviour
{
    private Vector3 _startPos;

    public ColorValues _red;
    public ColorValues _blue;
    public ColorValues _green;

    public bool blinkBlue;
    public bool blinkRed;
    public bool blinkGreen;

    bool swapBlue;
    bool swapRed;
    bool swapGreen;
    public GUIText _textTarget;
	// Use this for initialization
	void Start ()
    {
        _startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
    {
        BlinkBackGround();
        if (blinkRed)
        {
            // Ping-pongs between 0 and colorMax; with speed 2 and colorMax 1 it rises from 0 to 1
            // over 2 s.
            _red.colorVal = Mathf.PingPong(Time.time / _red.speed, _red.colorMax);
        }
	}

    void BlinkBackGround()
    {
        if (_textTarget == null)
        {
            Camera.main.backgroundColor = new Color(_red.colorVal, _green.colorVal, _blue.colorVal);
        }
        else
        {
            _textTarget.color = new Color(_red.colorVal, _green.colorVal, _blue.colorVal);
        }
    }
}
