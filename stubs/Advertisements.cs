// Stand-in for the ad service (not rebuilt): shows nothing and prints that an interstitial was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Console.WriteLine("Interstitial ad shown");
        }
    }
}
