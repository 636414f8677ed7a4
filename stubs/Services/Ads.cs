// Stand-in for the ad network: no ad is ever available, so a rewarded video ends unwatched.
using System;

namespace Services
{
	public static class Ads
	{
		public static bool IsVideoCached() { return false; }

		/// <summary>Shows an interstitial if one is loaded: none is.</summary>
		public static bool ShowInterstitial() { return false; }

		public static void ShowRewardedVideo(Action<bool> finished) { finished(false); }
	}
}
