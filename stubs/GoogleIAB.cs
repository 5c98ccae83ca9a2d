// Stand-in for the Google Play billing plug-in: billing is a service that is not rebuilt here, and
// it answers unpaid. Nothing in a run can make a purchase succeed.
using UnityEngine;

public class GoogleIAB
{
    public static void purchaseProduct(string sku)
    {
        Debug.Log("Billing: the purchase of " + sku + " was not paid");
    }
}
