// Stand-in for the ads, sign-in, leaderboard, achievement and sharing services, which are not
// rebuilt here: each call prints what was asked.
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour
{
    public static BtnAct_AdsRelated myScript;

    void OnEnable()
    {
        if (myScript == null)
        {
            myScript = this;
        }
    }

    public void Call_Promo() { Debug.Log("Services: enter a promo code"); }
    public void Call_Authenticate() { Debug.Log("Services: sign in"); }
    public void Call_LbShow() { Debug.Log("Services: show the leaderboards"); }
    public void Call_AchShow() { Debug.Log("Services: show the achievements"); }
    public void Call_MoreGames() { Debug.Log("Services: show more games"); }
    public void Call_FbShare() { Debug.Log("Services: share the game"); }
}
