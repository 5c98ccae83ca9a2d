using UnityEngine;

/// <summary>
/// One colour channel for ColorValue: its value, the seconds per unit of its ping-pong, and its
/// maximum.
/// </summary>
[System.Serializable]
public class ColorValues
{
    public float colorVal;
    public float speed;
    public float colorMax;
}
