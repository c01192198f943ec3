// Plain stand-in for the Google Mobile Ads (AdMob) service: no ad network is here. A load with an ad
// unit id is served at once; Show raises the ad's events, says on standard output that it showed, and
// uses the ad up.
using System;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Bottom }
	public enum Gender { Male }
	public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }
	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
	public class Reward : EventArgs { public string Type; public double Amount; }

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class Ad {
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected string adUnitId;
		bool loaded;

		/// <summary>
		/// Answers inside this call, while the real SDK loads over the network and raises the event
		/// later.
		/// </summary>
		public void LoadAd (AdRequest request) {
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
		}

		public bool IsLoaded () { return loaded; }

		public void Show () {
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AdMob " + GetType().Name + " shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Shown();
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void Shown () { }
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void Destroy () { Console.WriteLine("AdMob banner removed"); }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			LoadAd(request);
		}

		protected override void Shown () {
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			// The reward is always one unit typed with the ad unit id, not the reward configured
			// for the ad.
			OnAdRewarded?.Invoke(this, new Reward { Type = adUnitId, Amount = 1 });
		}
	}
}
