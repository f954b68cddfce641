/*
 * Creates the app-wide controllers and builds the map's settings view. App adds the purchase, ad
 * with top banner, analytics, localization, push, graphics and rate controllers, each on its own
 * object. Settings must run after the map scene has built its Settings root, SettingsTitle and
 * OpenAllButton, because it looks all three up by name and fills them in; everything else it
 * creates under Settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Advertisment;
using Advertisment.Additional;
using Assets.Scripts.Com;
using Com.Services.PushNotifications;
using Store;
using UnityEngine;

namespace Host.Scenes
{
	// The app-wide objects of the build's first scene (each singleton keeps itself across loads) and the map's settings view.
	public static class Services
	{
		public static void App()
		{
			Setups.Obj("InAppController").AddComponent<InAppController>();
			GameObject ads = Setups.Obj("AdvertismentController");
			ads.AddComponent<AdvertismentController>();
			ads.AddComponent<AdvertismentShowBanner>().Set("_bannersToShow", new List<AdType> { AdType.Banner_top });
			GameObject analytics = Setups.Obj("AnalyticsController");
			// The analytics controller gets the GoogleAnalyticsV4 component that sits on its own
			// object.
			analytics.AddComponent<AnalyticsController>().Set("componentAnalitycs", analytics.AddComponent<GoogleAnalyticsV4>());
			Setups.Obj("LocalizationController").AddComponent<LocalizationController>();
			Setups.Obj("PushController").AddComponent<PushController>();
			Setups.Obj("GraphicPlatformController").AddComponent<GraphicPlatformController>();
			Setups.Obj("RateController").AddComponent<RateController>();
		}

		// Under the map's "Settings" place (where the cameras go up to): title, switches, rate, restore, subscribe; and the open-all button's art and analytics.
		public static void Settings()
		{
			// The leading slash limits the search to root objects, and MenuMap creates Settings as
			// one.
			Transform settings = GameObject.Find("/Settings").transform;
			tk2dTextMesh title = GameObject.Find("SettingsTitle").GetComponent<tk2dTextMesh>();
			title.gameObject.AddComponent<LocalizationLabelWithStars>().Set("_key", "Menu.Settings.Title").Set("_labels", new List<tk2dTextMesh> { title })
				.Set("_leftStar", Common.Sprite("StarLeft", title.transform).transform).Set("_rigthStar", Common.Sprite("StarRight", title.transform).transform);
			// The sound switch sits at x -2 and the music switch at 2, both at y 1.2.
			Switch("SoundSwitch", settings, SoundGroup.sound, -2);
			Switch("MusicSwitch", settings, SoundGroup.music, 2);
			RateButton rate = Setups.Button<RateButton>("RateButton", settings, -3, -1);
			GameObject google = Common.Sprite("RateGooglePlay", rate.transform).gameObject, apple = Common.Sprite("RateAppStore", rate.transform).gameObject;
			// PlatformObject is a private nested type, so it is fetched by reflection, and a List
			// of that exact type is built so the list matches it.
			Type entry = typeof(PlatformObjectSwitcher).GetNestedType("PlatformObject", BindingFlags.NonPublic);
			IList platforms = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(entry));
			// On Android the Google Play art shows and the App Store art hides; on iPhone it is
			// the reverse.
			platforms.Add(Activator.CreateInstance(entry).Set("platform", RuntimePlatform.Android).Set("enabledObjects", new[] { google }).Set("disabledObjects", new[] { apple }));
			platforms.Add(Activator.CreateInstance(entry).Set("platform", RuntimePlatform.IPhonePlayer).Set("enabledObjects", new[] { apple }).Set("disabledObjects", new[] { google }));
			rate.gameObject.AddComponent<PlatformObjectSwitcher>().Set("_objects", platforms);
			Setups.Button<InAppRestorePurchasesButton>("RestoreButton", settings, 0, -1);
			InAppPurchaseSubscribeButton subscribe = Setups.Button<InAppPurchaseSubscribeButton>("SubscribeButton", settings, 3, -1);
			// A one-month license subscription, with the price and per-day texts at y -0.7 and
			// -1.2 below the button.
			subscribe.Set("_productType", InAppProduct.license).Set("_monthCount", 1)
				.Set("_priceTextMesh", Common.Text("SubscribePrice", subscribe.transform, "", 0, -0.7f))
				.Set("_pricePerDayLabel", Common.Text("SubscribePerDay", subscribe.transform, "", 0, -1.2f));
			tk2dTextMesh appName = Common.Text("AppName", settings, "", 0, -3);
			appName.gameObject.AddComponent<LocalizationLabel>().Set("_key", "Feedback.AppName").Set("_labels", new List<tk2dTextMesh> { appName });
			GameObject openAll = GameObject.Find("OpenAllButton");
			// Expects the open-all button to carry a tk2dSprite and a tk2dUIItem.
			openAll.AddComponent<LocalizationSprite>().Set("_key", "Sprite.OpenAll.Button").Set("_sprites", new List<tk2dSprite> { openAll.GetComponent<tk2dSprite>() });
			openAll.AddComponent<AnalyticsButton>().Set("uiItem", openAll.GetComponent<tk2dUIItem>()).Set("category", "Map").Set("steps", new List<string> { "OpenAllButton", "Click" });
		}

		// The "off" mark shows while the group is off.
		private static void Switch(string name, Transform parent, SoundGroup group, float x)
		{
			SwitchSoundGroupButton button = Setups.Button<SwitchSoundGroupButton>(name, parent, x, 1.2f);
			button.Set("_group", group).Set("_activeSprite", Common.Sprite(name + "Off", button.transform).gameObject);
		}
	}
}
