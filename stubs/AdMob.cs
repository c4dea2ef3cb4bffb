// Stand-in for the AdMob ad plug-in: prints each call; an interstitial is shown only after one was requested.
using System;

public static class AdMob
{
    static bool requested;

    public static void destroyBanner() => Console.WriteLine("AdMob: banner destroyed");

    public static void requestInterstital(string unitId, string otherUnitId) {
        requested = true;
        Console.WriteLine("AdMob: interstitial requested");
    }

    public static void displayInterstital() {
        Console.WriteLine(requested ? "AdMob: interstitial shown" : "AdMob: no interstitial to show");
        requested = false;
    }
}
