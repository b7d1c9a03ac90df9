/*
 * Sets up and shows banner and full-screen ads, falling back across AdMob, Unity Ads and AdinCube.
 * Start stores the component in a static field, requests an AdMob banner and interstitial, and
 * initialises the AdinCube interstitial. ShowInterstitial then shows the first network that
 * reports a ready ad. A failed AdMob banner is replaced once by an AdinCube banner, and each
 * closed AdMob interstitial is destroyed and requested again.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;
using System.Globalization;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The constructor discards the type it is given, so the attribute carries no data.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) { }
}

public class Admob : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it stays null until a component has started, and the last one to start
	/// wins.
	/// </summary>
	public static Admob instance ;
	
	// The ad unit ID for the banner and interstitial ads.
	public string bannerAdID = "YOUR_BANNER_AD_UNIT_ID";
	
	public string interstitialAdID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	// Banner and interstitial ad objects.
	public BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Set only by BannerAdLoaded; nothing here resets it to false, even after the fallback banner
	/// takes over.
	/// </summary>
	public static bool bannerloaded ;
    /// <summary>
    /// Only decides whether requests carry the families extra; both branches tag child-directed
    /// treatment.
    /// </summary>
    private static bool family = false;

    private static bool maxFr = true;

	/// <summary>
	/// Lets the switch to the AdinCube banner happen at most once per component.
	/// </summary>
	private bool adincubeBanner = false;

	// Use this for initialization
	void Start () {

		instance = this;

		RequestBanner (AdSize.SmartBanner);

		RequestInterstitial ();
        AdinCube.SetAndroidAppKey("YOUR_ADINCUBE_APP_KEY");
		AdinCube.Interstitial.Init();

		DateTime maxTime = DateTime.Parse ("01/19/2016", CultureInfo.InvariantCulture);
		DateTime curTime = DateTime.Now;
		if(maxTime.Date > curTime.Date){
			maxFr = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void RequestBanner(AdSize adSize){

		
		bannerView = new BannerView(bannerAdID, adSize, AdPosition.Bottom);
		AdRequest request;
		if (family) 
		{
			request = new AdRequest.Builder ().AddExtra ("is_designed_for_families", "true").TagForChildDirectedTreatment(true).Build ();
		}
		else {
			request = new AdRequest.Builder ().TagForChildDirectedTreatment(true).Build ();
		}
		// The failure handler is attached before LoadAd, so a failure during this load still
		// reaches the fallback.
		bannerView.OnAdFailedToLoad += BannerAdLoadFailed;
		bannerView.LoadAd (request);
		bannerView.OnAdLoaded += BannerAdLoaded;
	}

    private void RequestInterstitial()
    {


        interstitial = new InterstitialAd(interstitialAdID);
        AdRequest request;
        if (family)
        {
			request = new AdRequest.Builder ().AddExtra ("is_designed_for_families", "true").TagForChildDirectedTreatment(true).Build ();
        }
        else {
			request = new AdRequest.Builder ().TagForChildDirectedTreatment(true).Build ();
		}
        // The close handler drives the reload cycle, so each shown interstitial is followed by a
        // fresh request.
        interstitial.OnAdClosed += InterstitialAdClosed;
        interstitial.OnAdOpening += InterstitialAdOpen;
        interstitial.OnAdFailedToLoad += InterstitialAdLoadFailed;
        interstitial.LoadAd(request);
	}
	
	//加载么
	public void BannerAdLoaded(System.Object sender, System.EventArgs args)
	{
		bannerloaded = true;
	}
	
	//显示插屏
	public void ShowInterstitial(){
	   // Tries a loaded AdMob interstitial first, then Unity Ads, then AdinCube; if none is ready,
	   // nothing is shown.
	   if(interstitial != null){
			if ( interstitial.IsLoaded () ) {
				interstitial.Show ();
			}else if(Advertisement.IsReady()){
				Advertisement.Show();
			}else if(AdinCube.Interstitial.IsReady()){
				AdinCube.Interstitial.Show();
			}
		}else if(Advertisement.IsReady()){
			Advertisement.Show();
		}else if(AdinCube.Interstitial.IsReady()){
			AdinCube.Interstitial.Show();
		}
	}


	//显示Banner
	public void ShowBanner(){
		if (bannerView != null) {
			bannerView.Show();
		}
	}

	public void BannerAdLoadFailed(System.Object sender, AdFailedToLoadEventArgs args) {

		print("BannerAdLoadFailed event received." + args.Message);
		// The AdMob view is destroyed and nulled, so ShowBanner does nothing from then on and
		// AdinCube shows the banner.
		if (!adincubeBanner) {
			bannerView.Destroy();
			bannerView = null;
			adincubeBanner = true;
			//开始显示ADINCUBE
			AdinCube.Banner.Show ((AdinCube.Banner.Size)0, (AdinCube.Banner.Position)3);

		}
	}


	public void InterstitialAdClosed(System.Object sender, System.EventArgs args) {
		print("InterstitialAdClosed event received.");
		// Releases the interstitial after it closes and requests the next one.
		interstitial.Destroy();
		RequestInterstitial ();
	}
	public void InterstitialAdOpen(System.Object sender, System.EventArgs args) {
		print ("InterstitialAdOpen event received.");
	}

	
	/// <summary>
	/// Only logs the failure; the object stays assigned, so ShowInterstitial falls through to Unity
	/// Ads or AdinCube.
	/// </summary>
	public void InterstitialAdLoadFailed(System.Object sender, AdFailedToLoadEventArgs args) {
		print("InterstitialAdLoadFailed event received."+args.Message);
					
	}
}
