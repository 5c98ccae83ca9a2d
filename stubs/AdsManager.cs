// Stand-in for the ads service, which is not rebuilt here: it prints what was asked.
using UnityEngine;

public class AdsManager
{
    public static void HideGPlusBtn()
    {
        Debug.Log("Ads: hide the Google+ button");
    }
}
