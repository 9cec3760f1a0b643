// Stand-in for the Vungle ad service: an ad is available once the service is initialised and is
// used up when played; playing prints it.
using System;

public static class Vungle
{
    static bool available;

    public static void init(string androidAppId, string iosAppId, string windowsAppId) => available = true;

    public static bool isAdvertAvailable() => available;

    public static void playAd(bool incentivized, string user, int orientation)
    {
        if (!available)
            return;
        available = false;
        Console.WriteLine("Vungle: video ad shown");
    }
}
