// Plain stand-in for the Chartboost ad service: no ad network is here. An ad is cached for its
// location at once; a show says on standard output that it showed and uses the cached ad up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public enum CBLocation { Default, Static, GameOver }

	public static class Chartboost {
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial (CBLocation location) { cached.Add("interstitial at " + location); }
		public static bool hasInterstitial (CBLocation location) { return cached.Contains("interstitial at " + location); }
		public static void showInterstitial (CBLocation location) { Show("interstitial at " + location); }
		public static void cacheRewardedVideo (CBLocation location) { cached.Add("rewarded video at " + location); }
		public static bool hasRewardedVideo (CBLocation location) { return cached.Contains("rewarded video at " + location); }
		public static void showRewardedVideo (CBLocation location) { Show("rewarded video at " + location); }

		static void Show (string ad) {
			if (cached.Remove(ad)) Console.WriteLine("Chartboost " + ad + " shown");
		}
	}
}
