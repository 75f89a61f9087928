// Stand-in for the ad services, not the real SDKs: no ad is shown, the request is only logged, and the
// SDK's addresses are the ones the host sets, as the SDK's settings would be.
using UnityEngine;

public static class AdManager
{
    public static void Ads()
    {
        Debug.Log("Ad asked for: interstitial");
    }

    public static void VideoAds()
    {
        Debug.Log("Ad asked for: video");
    }
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public string moreFunURL, rateUsURL;

    public string MoreFunURL()
    {
        return moreFunURL;
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }
}
