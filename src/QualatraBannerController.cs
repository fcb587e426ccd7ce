/*
 * Applies a scene's banner choice once per level load: Top or Bottom is passed as "top" or
 * "bottom" to SetPosition on five adapter components, and the banner is allowed. NoBanner sets
 * dontShowBannerNow and leaves the adapters untouched. SetPlacement changes the choice at runtime
 * and reapplies it at once.
 */
using UnityEngine;

/// <summary>
/// Per-scene component that pushes its banner placement to every ad adapter under the object named
/// QualatraAdsManager.
/// </summary>
public class QualatraBannerController : MonoBehaviour {

    /// <summary>
    /// NoBanner suppresses the banner through the manager rather than moving it.
    /// </summary>
    public enum myPlacement
    {
        Bottom,
        Top,
        NoBanner
    }

    public myPlacement adPlacement;

    /// <summary>
    /// The level number is not used. If no QualatraAdsManager is found, nothing happens; each
    /// component is searched on the manager and its children.
    /// </summary>
    void OnLevelWasLoaded(int level)
	{
		GameObject myManager = GameObject.Find ("QualatraAdsManager");

        if (myManager != null)
        {
            // BANNER ACTION

            if (adPlacement == myPlacement.Top)
            {
                myManager.GetComponentInChildren<QualatraWindowsPhoneAdapter>().SetPosition("top");
                myManager.GetComponentInChildren<QualatraAdxAdapter>().SetPosition("top");
                myManager.GetComponentInChildren<QualatraAdMobAndroidIOSAdapter>().SetPosition("top");
                myManager.GetComponentInChildren<QualatraHouseAd>().SetPosition("top");
                myManager.GetComponentInChildren<QualatraBanner>().SetPosition("top");
                myManager.GetComponent<QualatraAdsManager>().dontShowBannerNow = false;
            }
            
            else if (adPlacement == myPlacement.Bottom)
            {
                myManager.GetComponentInChildren<QualatraWindowsPhoneAdapter>().SetPosition("bottom");
                myManager.GetComponentInChildren<QualatraAdxAdapter>().SetPosition("bottom");
                myManager.GetComponentInChildren<QualatraAdMobAndroidIOSAdapter>().SetPosition("bottom");
                myManager.GetComponentInChildren<QualatraHouseAd>().SetPosition("bottom");
                myManager.GetComponentInChildren<QualatraBanner>().SetPosition("bottom");
                myManager.GetComponent<QualatraAdsManager>().dontShowBannerNow = false;
            }
            
            else
            {
                myManager.GetComponent<QualatraAdsManager>().dontShowBannerNow = true;
            }
        }
	}
	

    /// <summary>
    /// An unrecognised string leaves adPlacement unchanged but still reapplies the current one.
    /// </summary>
    public void SetPlacement(string adplace)
    {

        if (adplace == "top")
        {
            adPlacement = myPlacement.Top;
        }

        if (adplace == "bottom")
        {
            adPlacement = myPlacement.Bottom;
        }

        if (adplace == "nobanner")
        {
            adPlacement = myPlacement.NoBanner;
        }

        OnLevelWasLoaded(1);
    }





}
