// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached. A banner
// keeps its id, place and state; LoadAd raises AdLoaded as a served ad would.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();

		public override string ToString () { return "SmartBanner"; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public readonly List<string> TestDevices = new List<string> ();
		public readonly List<string> Keywords = new List<string> ();
		public readonly Dictionary<string, string> Extras = new Dictionary<string, string> ();
		public Gender Gender;
		public DateTime? Birthday;
		public bool? ChildDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest ();

			public Builder AddTestDevice (string deviceId) { request.TestDevices.Add (deviceId); return this; }
			public Builder AddKeyword (string keyword) { request.Keywords.Add (keyword); return this; }
			public Builder SetGender (Gender gender) { request.Gender = gender; return this; }
			public Builder SetBirthday (DateTime birthday) { request.Birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { request.ChildDirected = tag; return this; }
			public Builder AddExtra (string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build () { return request; }
		}
	}

	public class BannerView
	{
		/// <summary>The banner built last.</summary>
		public static BannerView latest;

		public readonly string adUnitId;
		public readonly AdPosition position;
		public AdRequest request;
		public bool visible, destroyed;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
			latest = this;
		}

		/// <summary>
		/// Raises AdLoaded at once, inside the call, and never AdFailedToLoad; the real SDK
		/// requests an ad over the network and raises one of those events later.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
			this.request = request;
			visible = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public void Show () { visible = true; }
		public void Hide () { visible = false; }
		public void Destroy () { visible = false; destroyed = true; }
	}
}
