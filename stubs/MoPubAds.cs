// Stand-in for the ad service: it shows no ads, it prints what it was asked.
using System;

public static class MoPubAds
{
    public static string _interstitialOnStartId = "interstitial-on-start";
    public static string _interstitialOnSelectionId = "interstitial-on-selection";

    public static void hideBanner()
    {
        Console.WriteLine("ads: hide the banner");
    }

    public static void destroyAd(string adUnitId)
    {
        Console.WriteLine("ads: destroy " + adUnitId);
    }

    public static void loadAd(string adUnitId)
    {
        Console.WriteLine("ads: load " + adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        Console.WriteLine("ads: show " + adUnitId);
    }
}
