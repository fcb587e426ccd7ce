using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	/// <summary>
	/// The adapter is expected to read this component's global_app_build_id when it starts, so a
	/// change only affects adapters started afterward.
	/// </summary>
	readonly GlobalVariables buildSettings;

	public AdsTests ()
	{
		buildSettings = With<GlobalVariables> ("_KC Global Variable - do not destroy").GetComponent<GlobalVariables> ();
	}

	/// <summary>
	/// Each call makes a fresh adapter on its own object with the given Android and Amazon ids and
	/// a fixed iOS id. It then runs one 0.1 s frame so that the id choice is made before the caller
	/// reads it.
	/// </summary>
	QualatraAdMobAndroidIOSAdapter StartAdapter (string androidId, string amazonId)
	{
		QualatraAdMobAndroidIOSAdapter adapter = new GameObject ("AdMob").AddComponent<QualatraAdMobAndroidIOSAdapter> ();
		adapter.adMobPublisherId = androidId;
		adapter.adMobPublisherIdAmazon = amazonId;
		adapter.adMobPublisherIdIOS = "ios-id";
		Engine.RunFrame (0.1f);
		return adapter;
	}

	[Fact]
	public void AdMobStartPicksThePublisherId ()
	{
		// With both ids empty the adapter falls back to the placeholder banner id, in the Samsung
		// field too.
		Assert.Equal ("YOUR_ADMOB_ANDROID_BANNER_ID", StartAdapter ("", "").adMobPublisherId);
		Assert.Equal ("YOUR_ADMOB_ANDROID_BANNER_ID", StartAdapter ("", "").adMobPublisherIdSamsung);
		Assert.Equal ("android-id", StartAdapter ("android-id", "amazon-id").adMobPublisherId);

		buildSettings.global_app_build_id = "game_amazon";
		Assert.Equal ("amazon-id", StartAdapter ("android-id", "amazon-id").adMobPublisherId);

		// A Samsung build ignores the given Android id and keeps the placeholder.
		buildSettings.global_app_build_id = "game_samsung";
		Assert.Equal ("YOUR_ADMOB_ANDROID_BANNER_ID", StartAdapter ("android-id", "amazon-id").adMobPublisherId);

		// On iPhone the iOS id wins, though the build id is still the Samsung one from above.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal ("ios-id", StartAdapter ("android-id", "amazon-id").adMobPublisherId);
	}

	[Fact]
	public void AdMobBannerOnAndroidOnly ()
	{
		// BannerView.latest is static, so it is cleared first; otherwise a banner from an earlier
		// run would pass for one made here.
		BannerView.latest = null;
		// The platform here is expected not to be Android, as with the stub's LinuxPlayer default:
		// ShowAd makes no banner and CheckAd answers adNotOK.
		QualatraAdMobAndroidIOSAdapter adapter = StartAdapter ("android-id", "");
		adapter.ShowAd ();
		Assert.Null (BannerView.latest);
		Assert.Equal ("adNotOK", adapter.CheckAd ());

		Application.platform = RuntimePlatform.Android;
		adapter = StartAdapter ("android-id", "");
		adapter.ShowAd ();
		BannerView banner = BannerView.latest;
		Assert.Equal ("android-id", banner.adUnitId);
		Assert.Equal (AdPosition.Bottom, banner.position);
		Assert.Equal ("adOK", adapter.CheckAd ());

		// RemoveAd only hides the banner; the next ShowAd shows the same object again.
		adapter.RemoveAd ();
		Assert.False (banner.visible);
		Assert.Equal ("adNotOK", adapter.CheckAd ());
		adapter.ShowAd ();
		Assert.True (banner.visible);
		Assert.Same (banner, BannerView.latest);

		// After a load failure CheckAd answers error, and the next ShowAd destroys the failed
		// banner and builds a new one.
		adapter.HandleAdFailedToLoad (banner, new AdFailedToLoadEventArgs ());
		Assert.Equal ("error", adapter.CheckAd ());
		adapter.ShowAd ();
		Assert.True (banner.destroyed);
		Assert.NotSame (banner, BannerView.latest);
		Assert.Equal ("adOK", adapter.CheckAd ());

		banner = BannerView.latest;
		adapter.SetPosition ("top");
		Assert.True (banner.destroyed);
		Assert.Equal (AdPosition.Top, BannerView.latest.position);

		banner = BannerView.latest;
		// CheckAd runs while the screen is portrait, and the size goes back to 1280x720 at once.
		// The banner seen at the check is expected to be replaced by a visible one, still at the
		// top.
		Screen.width = 720;
		Screen.height = 1280;
		Assert.Equal ("adOK", adapter.CheckAd ());
		Screen.width = 1280;
		Screen.height = 720;
		Assert.True (banner.destroyed);
		Assert.Equal (AdPosition.Top, BannerView.latest.position);
		Assert.True (BannerView.latest.visible);
	}

	[Fact]
	public void BannerPlacementReachesEveryAdapter ()
	{
		GameObject manager = With<QualatraAdsManager> ("QualatraAdsManager");
		QualatraAdapterStandIn[] adapters = {
			With<QualatraWindowsPhoneAdapter> ("WP").GetComponent<QualatraAdapterStandIn> (), With<QualatraAdxAdapter> ("Adx").GetComponent<QualatraAdapterStandIn> (),
			With<QualatraHouseAd> ("House").GetComponent<QualatraAdapterStandIn> (), With<QualatraBanner> ("Banner").GetComponent<QualatraAdapterStandIn> () };
		foreach (QualatraAdapterStandIn adapter in adapters)
			adapter.transform.parent = manager.transform;
		QualatraAdMobAndroidIOSAdapter adMob = With<QualatraAdMobAndroidIOSAdapter> ("AdMob").GetComponent<QualatraAdMobAndroidIOSAdapter> ();
		adMob.transform.parent = manager.transform;
		QualatraBannerController controller = With<QualatraBannerController> ("Banner placement").GetComponent<QualatraBannerController> ();
		controller.adPlacement = QualatraBannerController.myPlacement.Top;
		manager.GetComponent<QualatraAdsManager> ().dontShowBannerNow = true;

		// LoadLevel sends OnLevelWasLoaded to every active script, so the controller's Top
		// placement is expected to reach each adapter then.
		Application.LoadLevel (1);
		Assert.All (adapters, a => Assert.Equal ("top", a.position));
		Assert.Equal (AdPosition.Top, adMob.placement);
		Assert.False (manager.GetComponent<QualatraAdsManager> ().dontShowBannerNow);

		// nobanner only raises dontShowBannerNow; the adapters keep top.
		controller.SetPlacement ("nobanner");
		Assert.True (manager.GetComponent<QualatraAdsManager> ().dontShowBannerNow);
		Assert.All (adapters, a => Assert.Equal ("top", a.position));

		// sideways is not a placement the controller takes, so Bottom from the call before stays.
		controller.SetPlacement ("bottom");
		controller.SetPlacement ("sideways");
		Assert.Equal (QualatraBannerController.myPlacement.Bottom, controller.adPlacement);
		Assert.All (adapters, a => Assert.Equal ("bottom", a.position));
		Assert.Equal (AdPosition.Bottom, adMob.placement);
		Assert.False (manager.GetComponent<QualatraAdsManager> ().dontShowBannerNow);
	}

	[Fact]
	public void ReplayLoadsTheLevelThroughTheVideoAdsOrAtOnce ()
	{
		// Replay is expected to load level 3 both without a QualatraVideoAds object and, after the
		// scene is cleared, with one.
		LevelScene level = new LevelScene ();
		level.Gui.Replay.SendMessage ("OnClick");
		Assert.Equal (3, Application.loadedLevel);

		Engine.Clear ();
		level = new LevelScene ();
		With<QualatraVideoAds> ("QualatraVideoAds");
		level.Gui.Replay.SendMessage ("OnClick");
		Assert.Equal (3, Application.loadedLevel);
	}
}
