// Stand-ins for the ad, analytics and store plug-ins: Chartboost, Tapjoy and GameAnalytics (GA)
// print what they were asked to show or record; Store answers unpaid unless a test sets Pays.
using UnityEngine;

namespace Chartboost
{
    public static class CBBinding
    {
        public static void showInterstitial(string location)
        {
            Debug.Log("Chartboost shows an interstitial at '" + location + "'");
        }
    }
}

public static class TapjoyPlugin
{
    public static void ShowOffers()
    {
        Debug.Log("Tapjoy shows its offers");
    }
}

public static class GA
{
    public static class API
    {
        public static class Design
        {
            public static void NewEvent(string eventName)
            {
                Debug.Log("GA records " + eventName);
            }
        }
    }
}

/// <summary>
/// The app store that IAPManager buys packs from.
/// </summary>
public static class Store
{
    public static bool Pays;

    public static bool Purchase(string productId)
    {
        Debug.Log("The store answers " + (Pays ? "paid" : "unpaid") + " for " + productId);
        return Pays;
    }
}
