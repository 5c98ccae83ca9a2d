using UnityEngine;

/// <summary>
/// A tap in the garage; MenuCamera reads and clears it.
/// </summary>
public class GarageClick : MonoBehaviour
{
    public static bool touched;
}
