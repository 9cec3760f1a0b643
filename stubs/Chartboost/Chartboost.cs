// Stand-in for the Chartboost ad service: an ad is ready once cached at a location and is used up
// when shown; showing prints it.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void cacheInterstitial(CBLocation location) => cached.Add("interstitial at " + location);
        public static void cacheRewardedVideo(CBLocation location) => cached.Add("rewarded video at " + location);
        public static bool hasInterstitial(CBLocation location) => cached.Contains("interstitial at " + location);
        public static bool hasRewardedVideo(CBLocation location) => cached.Contains("rewarded video at " + location);
        public static void showInterstitial(CBLocation location) => Show("interstitial at " + location);
        public static void showRewardedVideo(CBLocation location) => Show("rewarded video at " + location);

        /// <summary>
        /// Showing just removes the cached entry and prints a line; unlike Chartboost, nothing is
        /// displayed and no delegate callbacks fire.
        /// </summary>
        static void Show(string ad)
        {
            if (cached.Remove(ad))
                Console.WriteLine("Chartboost: " + ad + " shown");
        }
    }
}
