/*
 * Registers the popup prefabs. The camera prefab draws only the popups' layer at depth 10, with a
 * wide dummy behind. Each popup prefab gets its window on the popups' layer from Window, its
 * buttons pushed in front of the window by Button, and a close button from Close where it has one.
 * The two progress prefabs share the PopupProgress component: one adds a reward button linked to
 * the popup, the other a wins-left text and a close button.
 */
using System.Collections.Generic;
using Store;
using UnityEngine;

namespace Host.Scenes
{
	// The popups camera with its dimming dummy, and each popup that PopupsConfig names; all on the popups' layer.
	public static class Popups
	{
		public static void Register()
		{
			Engine.RegisterPrefab("GUI/Popups/PopupsCamera", root =>
			{
				root.layer = Setups.UiLayer;
				Camera camera = root.AddComponent<Camera>();
				camera.orthographic = true;
				// A half-height of 3.84 makes the view 7.68 units tall.
				camera.orthographicSize = 3.84f;
				camera.depth = 10;
				camera.cullingMask = 1 << Setups.UiLayer;
				root.AddComponent<tk2dCamera>();
				tk2dSprite dummy = Common.Sprite("PopupDummy", root.transform, 0, 0, 0);
				// Pushed to z 100, behind the popups. Its 40 by 40 collider starts disabled and
				// goes to PopupDummy together with the sprite.
				dummy.transform.localPosition = new Vector3(0, 0, 100);
				BoxCollider collider = dummy.gameObject.AddComponent<BoxCollider>();
				collider.size = new Vector3(40, 40, 0.1f);
				collider.enabled = false;
				dummy.gameObject.AddComponent<PopupDummy>().Set("_dummySprite", dummy).Set("_collider", collider);
			});

			Engine.RegisterPrefab("GUI/Popups/PopupGameEnd", root =>
			{
				Transform window = Window(root);
				Transform top = Common.Text("TopText", Setups.Obj("TopTextPlace", window, 0, 2).transform, "").transform;
				Transform bottom = Common.Text("BottomText", Setups.Obj("BottomTextPlace", window, 0, -2).transform, "").transform;
				Close(window);
				Button<LevelChangerReloadSceneButton>("ReplayButton", window, 0, -3.2f);
				root.AddComponent<PopupGameEnd>().Set("_window", window).Set("topText", top).Set("bottomText", bottom);
			});

			Engine.RegisterPrefab("GUI/Popups/PopupOpenAll", root =>
			{
				Transform window = Window(root);
				InAppPurchaseProductButton buy = Button<InAppPurchaseProductButton>("BuyButton", window, 0, -1);
				buy.Set("_productType", InAppProduct.unlockAll).Set("_priceTextMesh", Common.Text("Price", buy.transform, ""));
				Button<PopupOpenAllRewardButton>("AdButton", window, 0, -2.5f);
				Close(window);
				root.AddComponent<PopupOpenAll>().Set("_window", window)
					.Set("_openSound", new List<string> { "Audio.Map.OpenAll1", "Audio.Map.OpenAll2" });
			});

			Engine.RegisterPrefab("GUI/Popups/PopupProgress", root =>
			{
				Transform window = Window(root);
				// The popup is made before the reward button so that the button can be given it.
				PopupProgress popup = root.AddComponent<PopupProgress>().Set("_window", window).Set("_previewParent", Setups.Obj("PreviewParent", window, 0, 0.5f).transform);
				Button<PopupProgressRewardButton>("RewardButton", window, 0, -2.2f).Set("_popupProgress", popup);
			});

			Engine.RegisterPrefab("GUI/Popups/PopupProgressRequirement", root =>
			{
				Transform window = Window(root);
				root.AddComponent<PopupProgress>().Set("_window", window)
					.Set("_previewParent", Setups.Obj("PreviewParent", window, 0, 0.5f).transform)
					.Set("_text", Common.Text("WinsLeft", window, "", 0, -2));
				Close(window);
			});
		}

		private static Transform Window(GameObject root)
		{
			root.layer = Setups.UiLayer;
			return Common.Sprite("Window", root.transform).transform;
		}

		private static T Button<T>(string name, Transform window, float x, float y) where T : Component
		{
			T button = Setups.Button<T>(name, window, x, y);
			// z -1 puts the button in front of its window.
			button.transform.localPosition += new Vector3(0, 0, -1);
			return button;
		}

		private static void Close(Transform window)
		{
			Button<PopupCloseButton>("CloseButton", window, 3.8f, 2.6f);
		}
	}
}
