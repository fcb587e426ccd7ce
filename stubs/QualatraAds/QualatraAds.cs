// Stand-ins for the other Qualatra ad components that the scripts reach: the Windows Phone, Adx,
// house-ad and banner adapters keep the position they are given, the ads manager keeps its flag, and
// the video ads answer at once that no video was played. No ad service is reached.
using UnityEngine;

public class QualatraAdapterStandIn : MonoBehaviour
{
	public string position;

	public void SetPosition (string position) { this.position = position; }
}

public class QualatraWindowsPhoneAdapter : QualatraAdapterStandIn { }

public class QualatraAdxAdapter : QualatraAdapterStandIn { }

public class QualatraHouseAd : QualatraAdapterStandIn { }

public class QualatraBanner : QualatraAdapterStandIn { }

public class QualatraAdsManager : MonoBehaviour
{
	public bool dontShowBannerNow;
}

public class QualatraVideoAds : MonoBehaviour
{
	public void QualatraShowVideoAd (GameObject caller) { caller.SendMessage ("QualatraVideoAdFinished", false); }
}
