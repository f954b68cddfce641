using System;
using Advertisment;
using Advertisment.Additional;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Store;
using UnityEngine;

/// <summary>
/// Shows rewarded, interstitial and banner ads through Appodeal and reports them. The tag given to
/// Show comes back with the reward. Ads stop once everything is unlocked by a purchase.
/// </summary>
public class AdvertismentController : SingletonMonoBehaviour<AdvertismentController>, IRewardedVideoAdListener, IInterstitialAdListener
{
	private const string AppKey = "YOUR_APPODEAL_APP_KEY";

	private string _rewardTag;

	public event Action<AdType> OnShowed;

	public event Action<AdType> OnClosed;

	public event Action<int, string> OnRewardRecieved;

	public static bool IsAdActive
	{
		get { return !SingletonMonoBehaviour<InAppController>.Instance.IsUnlockedAll; }
	}

	protected override void OnAwake()
	{
		new AdvertismentSoundSwitcher();
		Appodeal.setRewardedVideoCallbacks(this);
		Appodeal.setInterstitialCallbacks(this);
		Appodeal.initialize(AppKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO | Appodeal.BANNER_TOP);
	}

	/// <summary>
	/// False when the ad is not loaded (e.g. no internet) or could not be shown.
	/// </summary>
	public bool Show(AdType ad, string tag = null)
	{
		int type = ToAppodeal(ad);
		if (type == Appodeal.NONE || !Appodeal.isLoaded(type))
		{
			DebugMessage(ad + " is not loaded");
			return false;
		}

		if (ad == AdType.Rewarded)
		{
			_rewardTag = tag;
		}
		return tag == null ? Appodeal.show(type) : Appodeal.show(type, tag);
	}

	public void Hide(AdType ad)
	{
		Appodeal.hide(ToAppodeal(ad));
	}

	public static void DebugMessage(string message)
	{
		Debug.Log("Advertisment: " + message);
	}

	private static int ToAppodeal(AdType ad)
	{
		switch (ad)
		{
			case AdType.Interstitial:
				return Appodeal.INTERSTITIAL;
			case AdType.Rewarded:
				return Appodeal.REWARDED_VIDEO;
			case AdType.Banner_top:
				return Appodeal.BANNER_TOP;
		}
		return Appodeal.NONE;
	}

	private void Raise(Action<AdType> handler, AdType ad)
	{
		if (handler != null)
		{
			handler(ad);
		}
	}

	public void onRewardedVideoLoaded(bool isPrecache)
	{
	}

	public void onRewardedVideoFailedToLoad()
	{
		DebugMessage("rewarded video failed to load");
	}

	public void onRewardedVideoShown()
	{
		Raise(OnShowed, AdType.Rewarded);
	}

	public void onRewardedVideoFinished(double amount, string name)
	{
		if (OnRewardRecieved != null)
		{
			OnRewardRecieved((int)amount, _rewardTag);
		}
	}

	public void onRewardedVideoClosed(bool finished)
	{
		Raise(OnClosed, AdType.Rewarded);
	}

	public void onInterstitialLoaded(bool isPrecache)
	{
	}

	public void onInterstitialFailedToLoad()
	{
		DebugMessage("interstitial failed to load");
	}

	public void onInterstitialShown()
	{
		Raise(OnShowed, AdType.Interstitial);
	}

	public void onInterstitialClosed()
	{
		Raise(OnClosed, AdType.Interstitial);
	}
}
