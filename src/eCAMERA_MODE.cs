/// <summary>
/// Two camera mode values: FreeHand is 0 and the default, Static is 1.
/// </summary>
public enum eCAMERA_MODE
{
    FreeHand,
    Static
}
