// Stand-in for the Appodeal ads plug-in (the plug-in can't be had here). It records what it is asked and answers
// like a device with no network: nothing loads, show returns false. A test's own call TestSetLoaded(true) gives it
// ads: then show returns true, and the shown callbacks come in the next frame, the finished/closed ones a frame later.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
	public interface IInterstitialAdListener
	{
		void onInterstitialLoaded(bool isPrecache);
		void onInterstitialFailedToLoad();
		void onInterstitialShown();
		void onInterstitialClosed();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded(bool isPrecache);
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(double amount, string name);
		void onRewardedVideoClosed(bool finished);
	}

	public interface IBannerAdListener
	{
		void onBannerLoaded(bool isPrecache);
		void onBannerFailedToLoad();
		void onBannerShown();
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int NONE = 0;
		public const int INTERSTITIAL = 3;
		public const int BANNER = 4;
		public const int BANNER_BOTTOM = 8;
		public const int BANNER_TOP = 16;
		public const int REWARDED_VIDEO = 128;
		const int Banners = BANNER | BANNER_BOTTOM | BANNER_TOP;
		const int ALL = INTERSTITIAL | Banners | REWARDED_VIDEO;

		// Stand-in only: every call made, e.g. "initialize 135", "show 128 unlock_content", "hide 16", "setSmartBanners False".
		public static readonly List<string> Calls = new List<string>();

		static bool loaded;
		static IInterstitialAdListener interstitialListener;
		static IRewardedVideoAdListener rewardedListener;
		static IBannerAdListener bannerListener;

		// Stand-in only, for tests: true gives every ad type a loaded ad (the loaded callbacks follow in the next frame).
		public static void TestSetLoaded(bool isLoaded)
		{
			loaded = isLoaded;
			if (isLoaded)
				Later(() => Each(ALL, i => i.onInterstitialLoaded(false), r => r.onRewardedVideoLoaded(false), b => b.onBannerLoaded(false)));
		}

		public static void initialize(string appKey, int adTypes)
		{
			Calls.Add("initialize " + adTypes);
			if (!loaded)
				Later(() => Each(adTypes, i => i.onInterstitialFailedToLoad(), r => r.onRewardedVideoFailedToLoad(), b => b.onBannerFailedToLoad()));
		}

		public static void setInterstitialCallbacks(IInterstitialAdListener listener)
		{
			interstitialListener = listener;
		}

		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
		{
			rewardedListener = listener;
		}

		public static void setBannerCallbacks(IBannerAdListener listener)
		{
			bannerListener = listener;
		}

		public static void setSmartBanners(bool value)
		{
			Calls.Add("setSmartBanners " + value);
		}

		public static void cache(int adTypes)
		{
			Calls.Add("cache " + adTypes);
		}

		public static bool isLoaded(int adTypes)
		{
			return loaded;
		}

		public static bool show(int adTypes)
		{
			return show(adTypes, null);
		}

		public static bool show(int adTypes, string placement)
		{
			Calls.Add("show " + adTypes + (placement == null ? "" : " " + placement));
			if (!loaded)
				return false;
			Later(() =>
			{
				Each(adTypes, i => i.onInterstitialShown(), r => r.onRewardedVideoShown(), b => b.onBannerShown());
				Later(() => Each(adTypes & ~Banners, i => i.onInterstitialClosed(), r =>
				{
					r.onRewardedVideoFinished(1, "reward");
					r.onRewardedVideoClosed(true);
				}, null));
			});
			return true;
		}

		public static void hide(int adTypes)
		{
			Calls.Add("hide " + adTypes);
		}

		static void Each(int adTypes, Action<IInterstitialAdListener> i, Action<IRewardedVideoAdListener> r, Action<IBannerAdListener> b)
		{
			if ((adTypes & INTERSTITIAL) != 0 && interstitialListener != null)
				i(interstitialListener);
			if ((adTypes & REWARDED_VIDEO) != 0 && rewardedListener != null)
				r(rewardedListener);
			if ((adTypes & Banners) != 0 && bannerListener != null && b != null)
				b(bannerListener);
		}

		static void Later(Action action)
		{
			AppodealCallbacks.Later(action);
		}
	}

	// Delivers the plug-in's callbacks on later frames.
	internal class AppodealCallbacks : MonoBehaviour
	{
		static AppodealCallbacks runner;
		static List<Action> pending = new List<Action>();

		internal static void Later(Action action)
		{
			if (runner == null)
			{
				pending.Clear();
				GameObject go = new GameObject("AppodealCallbacks");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<AppodealCallbacks>();
			}
			pending.Add(action);
		}

		void Update()
		{
			List<Action> now = pending;
			pending = new List<Action>();
			now.ForEach(a => a());
		}
	}
}
