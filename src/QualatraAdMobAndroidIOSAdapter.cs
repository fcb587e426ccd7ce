/*
 * Manages one AdMob banner for Android and iOS, behind ShowAd, RemoveAd, RefreshAd, CheckAd and
 * SetPosition, which a caller drives and polls. Start picks the ad unit id: each empty id gets a
 * default, then the build id and the platform decide which one goes into adMobPublisherId. The
 * banner is created lazily: ShowAd or RefreshAd calls createBanner when none exists, and on a
 * device createBannerIntern builds a BannerView, hooks its events and loads a request. The load
 * events set adOK and error. A failed load destroys the view and clears _bannerCreated, so the
 * next ShowAd or RefreshAd builds a new one.
 */
using System;
using System.Linq;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;



public class QualatraAdMobAndroidIOSAdapter : MonoBehaviour
{

	/// <summary>
	/// Ad unit id passed to every BannerView; Start may replace it with the Amazon, Samsung or iOS
	/// id.
	/// </summary>
	[Space(20)] public string adMobPublisherId;

	public string adMobPublisherIdAmazon;
	public string adMobPublisherIdSamsung;

    public string adMobPublisherIdIOS;

	/// <summary>
	/// Set by createBanner before its platform check, so it can be true in the editor with no view;
	/// cleared only by a failed load. Calls on bannerView are guarded by it.
	/// </summary>
	bool _bannerCreated = false;

	public bool testAdMob = false;

	BannerView bannerView;


	[Space(20)]
	[SerializeField] public AdPosition placement = AdPosition.Bottom;
	AdSize bannerFormat = AdSize.SmartBanner;

    [Space(20)]
    public bool printDebug = true;

    /// <summary>
    /// Set only by a failed load; CheckAd returns "error" while it is set, ahead of any other
    /// state.
    /// </summary>
    bool error = false;
    
    /// <summary>
    /// True after a load or open event, and also set early by ShowAd, RefreshAd and SetPosition
    /// before a new load has finished.
    /// </summary>
    bool adOK = false;

	/// <summary>
	/// Aspect seen at the last ShowAd or CheckAd. It stays empty until then, so the first CheckAd
	/// takes one of its rebuild branches.
	/// </summary>
	string myOrientation = "";
	

	void Start ()
	{
		if (this.adMobPublisherId == string.Empty) {
			Debug.LogWarning ("NO PUBLISHER ID FOR ADMOB BANNER ANDROID FOUND!!!! - Setting id to standard id.");
			this.adMobPublisherId = "YOUR_ADMOB_ANDROID_BANNER_ID";
		}

		if (this.adMobPublisherIdAmazon == string.Empty) {
			Debug.LogWarning ("NO PUBLISHER ID FOR ADMOB BANNER AMAZON ANDROID FOUND!!!! - Setting id to standard id.");
			this.adMobPublisherIdAmazon = "YOUR_ADMOB_ANDROID_BANNER_ID";
		}
				
		if (this.adMobPublisherIdSamsung == string.Empty) {
			Debug.LogWarning ("NO PUBLISHER ID FOR ADMOB BANNER SAMSUNG ANDROID FOUND!!!! - Setting id to standard id.");
			this.adMobPublisherIdSamsung = "YOUR_ADMOB_ANDROID_BANNER_ID";
		}

        if (this.adMobPublisherIdIOS == string.Empty)
        {
            Debug.LogWarning("NO PUBLISHER ID FOR ADMOB BANNER IOS FOUND!!!! - Setting id to standard id.");
            this.adMobPublisherIdIOS = "YOUR_ADMOB_IOS_BANNER_ID";
        }



        // The overrides run in order and the last match wins: a build id holding both "amazon" and
        // "samsung" ends with the Samsung id, and on iPhone the iOS id replaces either. The build
        // id is read from GlobalVariables on the object found by that exact name.
        if (this.adMobPublisherIdAmazon != string.Empty && GameObject.Find("_KC Global Variable - do not destroy").GetComponent<GlobalVariables>().global_app_build_id.Contains("amazon")) {
			this.adMobPublisherId = this.adMobPublisherIdAmazon;
		}

		if (this.adMobPublisherIdSamsung != string.Empty && GameObject.Find("_KC Global Variable - do not destroy").GetComponent<GlobalVariables>().global_app_build_id.Contains("samsung")) {
			this.adMobPublisherId = this.adMobPublisherIdSamsung;
		}


        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.adMobPublisherId = this.adMobPublisherIdIOS;
        }

    }
	

    private void createBannerIntern ()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer && (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown))
        {
            this.bannerView = new BannerView (this.adMobPublisherId, AdSize.SmartBanner, this.placement);
        }
        else {
            this.bannerView = new BannerView (this.adMobPublisherId, AdSize.SmartBanner, this.placement);
        }




		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		// Handlers are attached before LoadAd so the load result reaches them.
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd (this.createAdRequest ());

        if (this.printDebug)
            Debug.LogWarning("Admob android/ios banner: Banner Created");
      }



    // Returns an ad request with custom ad targeting
    private AdRequest createAdRequest ()
	{
		// testAdMob selects a request with test devices, a keyword and targeting extras; otherwise
		// an empty request is built.
		if (testAdMob == true)
		{
			return new AdRequest.Builder ()
				.AddTestDevice("SIMULATOR")
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				// Test ads!
				.AddExtra("color_bg", "9B30FF")
				.Build ();
		}
		else
		{
			return new AdRequest.Builder ().Build();	
		}
	}
	

    // Handle Banner events


    public void HandleAdLoaded(object sender, EventArgs args)
    {
        if (this.printDebug)
            Debug.Log("Admob android/ios banner: HandleAdLoaded event received.");
        this.adOK = true;
        this.error = false;
    }

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		if (this.printDebug)
			Debug.Log ("Admob android/ios banner: HandleAdFailedToLoad: ");
        this.error = true;

        // Clearing _bannerCreated sends the next ShowAd or RefreshAd through createBanner to build
        // a fresh view. error stays set until one of those calls clears it.
        this.bannerView.Destroy ();
		_bannerCreated = false;
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
    {
        if (this.printDebug)
            Debug.Log("Admob android/ios banner: HandleAdOpened event received");

        this.adOK = true;
        this.error = false;
    }
	
	void HandleAdClosing(object sender, EventArgs args)
    {
        if (this.printDebug)
             Debug.Log("Admob android/ios banner: HandleAdClosing event received");
    }
	
	public void HandleAdClosed(object sender, EventArgs args)
    {
        if (this.printDebug)
            Debug.Log("Admob android/ios banner: HandleAdClosed event received");
    }
	
	public void HandleAdLeftApplication (object sender, EventArgs args)
    {
        if (this.printDebug)
            Debug.Log("Admob android/ios banner: HandleAdLeftApplication event received");
    }


    /// <summary>
    /// Logs bannerFormat, but the views are built with AdSize.SmartBanner directly.
    /// </summary>
    public void createBanner()
    {
         // AdMob

        _bannerCreated = true;

        if (this.printDebug)
            Debug.Log("Admob android/ios banner: create date - " + bannerFormat + " - " + placement);

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            this.createBannerIntern();

    }

    /// <summary>
    /// Hides rather than destroys, so a later ShowAd can reuse the same view; adOK false makes
    /// CheckAd report "adNotOK".
    /// </summary>
    public void RemoveAd ()
	{
        this.error = false;

        if (_bannerCreated) // AdMob
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                this.bannerView.Hide();
        }
        
        this.adOK = false;
	}

	/// <summary>
	/// A square screen counts as Portrait here, since only width greater than height gives
	/// Landscape.
	/// </summary>
	public void ShowAd ()
	{
		if (Screen.width>Screen.height) {
			myOrientation = "Landscape";
		}
		else
		{
			myOrientation = "Portrait";
		}

        this.error = false;
        
		if (_bannerCreated && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)) // AdMob
		{
			this.adOK = true;
			this.bannerView.Show();
		}
		else
		{
			// adOK stays false until HandleAdLoaded fires for the new view.
			this.adOK = false;
			createBanner ();
		}
	}

    /// <summary>
    /// Same as ShowAd, but it does not record myOrientation.
    /// </summary>
    public void RefreshAd()
    {
		this.error = false;

        if (_bannerCreated && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)) // AdMob
        {
			this.adOK = true;
			this.bannerView.Show ();
        }
        else
        {
            this.adOK = false;
            createBanner();
        }
    }


    /// <summary>
    /// Returns "error", "adOK" or "adNotOK", and also rebuilds the banner when the screen aspect
    /// has flipped since myOrientation was recorded.
    /// </summary>
    public string CheckAd()
    {

        if (error)
            return "error";



		// Example: with myOrientation "Portrait" and a 1920x1080 screen, it becomes "Landscape"
		// and the view is destroyed and recreated at the new size. A square screen matches neither
		// branch.
		if (Screen.width>Screen.height && myOrientation != "Landscape") {
			myOrientation = "Landscape";
			
			if (_bannerCreated)// AdMob
			{
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					this.bannerView.Destroy();
			}
			
			if (_bannerCreated)  // AdMob
			{ 
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					this.createBanner ();
			}
		}
		
		if (Screen.height>Screen.width && myOrientation != "Portrait") {
			myOrientation = "Portrait";
			
			if (_bannerCreated)  // AdMob
			{ 
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					this.bannerView.Destroy();
			}; 
			
			if (_bannerCreated) {
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					this.createBanner ();
			}
		}

		if (this.adOK)
            return "adOK";
        else
            return "adNotOK";
    }




	/// <summary>
	/// Only "top" or "bottom" that differs from the current placement has any effect; other strings
	/// are ignored.
	/// </summary>
	public void SetPosition(string position)
	{
        if ((position == "top" && this.placement != AdPosition.Top) || (position == "bottom" && this.placement != AdPosition.Bottom)) {
			if (position == "top")
            	this.placement = AdPosition.Top;
        
			if (position == "bottom")
            	this.placement = AdPosition.Bottom;
        
            if (this.printDebug)
                Debug.Log("Admob android/ios banner: set rotation");
        
            this.error = false;
        
            // With no banner yet, the new placement is only stored and used by the next
            // createBanner.
            if (_bannerCreated) // AdMob
            {
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
					this.adOK = true;
            
					if (this.printDebug)
						Debug.Log ("Admob android/ios banner: set rotation 1111");
            
					// BannerView takes its position in its constructor, so moving it means destroy
					// then create.
					this.bannerView.Destroy ();
					this.createBanner ();
				}
            }
        }
	}

}
