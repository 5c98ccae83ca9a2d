using UnityEngine;

/// <summary>
/// A page made of MoveUIBase pieces that slide in and out together.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
    public MoveUIBase[] pieces;

    public void CallAllAnims()
    {
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i].CallStart();
        }
    }

    public void ReverseAll()
    {
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i].Reverse();
        }
    }
}
