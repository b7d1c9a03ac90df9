// Stand-in for the Google Mobile Ads plug-in's Api classes that src/GoogleMobileAds does not hold.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize {

		public static readonly AdSize SmartBanner = new AdSize ("smart banner");

		string name;

		AdSize (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public enum AdPosition {
		Bottom = 0
	}

	public class AdRequest {

		Dictionary<string, string> extras = new Dictionary<string, string> ();
		bool tagForChildDirectedTreatment;

		AdRequest () {
		}

		public class Builder {

			AdRequest request = new AdRequest ();

			public Builder AddExtra (string key, string value) {
				request.extras[key] = value;
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tag) {
				request.tagForChildDirectedTreatment = tag;
				return this;
			}

			public AdRequest Build () {
				return request;
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class BannerView {

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		string adUnitId;
		AdSize adSize;
		AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		// The answer comes on a later frame.
		public void LoadAd (AdRequest request) {
			// Whether an ad comes depends only on ADS_NO_FILL, not on a network request; the
			// request's extras and child-directed tag are never read.
			AdCallbacks.Later (delegate {
				if (AdCallbacks.NoFill ("google")) {
					if (OnAdFailedToLoad != null)
						OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No fill" });
				} else if (OnAdLoaded != null) {
					OnAdLoaded (this, EventArgs.Empty);
				}
			});
		}

		public void Show () {
			// Only logs; unlike the plug-in, no banner is displayed.
			Debug.Log ("Google Mobile Ads: " + adSize + " " + adUnitId + " shown at " + position);
		}

		public void Destroy () {
			Debug.Log ("Google Mobile Ads: banner " + adUnitId + " removed");
		}
	}

	public class InterstitialAd {

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		// The answer comes on a later frame.
		public void LoadAd (AdRequest request) {
			AdCallbacks.Later (delegate {
				if (AdCallbacks.NoFill ("google")) {
					if (OnAdFailedToLoad != null)
						OnAdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "No fill" });
				} else {
					loaded = true;
				}
			});
		}

		public bool IsLoaded () {
			return loaded;
		}

		// An ad shows once: the player sees it and closes it.
		public void Show () {
			Debug.Log ("Google Mobile Ads: interstitial " + adUnitId + " shown");
			loaded = false;
			if (OnAdOpening != null)
				OnAdOpening (this, EventArgs.Empty);
			if (OnAdClosed != null)
				OnAdClosed (this, EventArgs.Empty);
		}

		public void Destroy () {
			loaded = false;
		}
	}
}
