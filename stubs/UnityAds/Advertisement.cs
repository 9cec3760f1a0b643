// Stand-in for the Unity Ads service: an ad is ready once the service is initialised and is used
// up when shown; showing prints it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static bool isShowing => false;

        public static void Initialize(string appId, bool testMode) => ready = true;

        public static bool IsReady() => ready;

        public static void Show()
        {
            ready = false;
            Console.WriteLine("Unity Ads: video ad shown");
        }
    }
}
