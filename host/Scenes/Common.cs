using System.Collections.Generic;
using Games;
using UnityEngine;

namespace Host.Scenes
{
	// Pieces that several scenes share: the main camera and the common parts of every mini-game scene.
	public static class Common
	{
		public sealed class GameParts
		{
			public Camera Camera;
			public tk2dCamera Tk2dCamera;
			public tk2dUIProgressBar ProgressBar;
			public GamesCharactersController Characters;
			public Transform EffectParent;
			public GamesBackButton BackButton;
			public BaseCurrencyView Currency;
		}

		// The scene's main camera: orthographic size 3.84 at z -10, drawing every layer but the popups' one.
		public static Camera MainCamera(Transform parent = null, float x = 0, float y = 0)
		{
			GameObject go = Setups.Obj("MainCamera", parent, x, y, -10);
			go.tag = "MainCamera";
			Camera camera = go.AddComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 3.84f;
			camera.cullingMask = ~(1 << Setups.UiLayer);
			go.AddComponent<tk2dCamera>();
			return camera;
		}

		public static tk2dSprite Sprite(string name, Transform parent, float x = 0, float y = 0, float alpha = 1)
		{
			tk2dSprite sprite = Setups.Obj(name, parent, x, y).AddComponent<tk2dSprite>();
			sprite.color = new Color(1, 1, 1, alpha);
			return sprite;
		}

		public static tk2dTextMesh Text(string name, Transform parent, string text, float x = 0, float y = 0)
		{
			tk2dTextMesh mesh = Setups.Obj(name, parent, x, y).AddComponent<tk2dTextMesh>();
			mesh.text = text;
			return mesh;
		}

		// The coin counter; coins that a game hands out fly to it (tag CURRENCY_END_POINT).
		public static BaseCurrencyView Currency(Transform parent, float x, float y)
		{
			BaseCurrencyView view = Setups.Button<BaseCurrencyView>("Currency", parent, x, y);
			view.gameObject.tag = "CURRENCY_END_POINT";
			return view.Set("_currencyLabel", Text("CurrencyLabel", view.transform, "", 0.6f));
		}

		// Main camera with the back button, progress bar and coin counter riding on it, the praise characters and the effect parent.
		public static GameParts Game()
		{
			GameParts parts = new GameParts();
			parts.Camera = MainCamera();
			parts.Tk2dCamera = parts.Camera.GetComponent<tk2dCamera>();
			Transform gui = Setups.Obj("GUI", parts.Camera.transform, 0, 0, 9).transform;
			parts.BackButton = Setups.Button<GamesBackButton>("BackButton", gui, -4.5f, 3.2f);
			parts.ProgressBar = Setups.Obj("ProgressBar", gui, 0, 3.4f).AddComponent<tk2dUIProgressBar>();
			parts.Currency = Currency(gui, 4.2f, 3.3f);
			parts.EffectParent = Setups.Obj("Effects").transform;
			GameObject characters = Setups.Obj("Characters");
			List<GamesCharacter> list = new List<GamesCharacter>();
			for (int i = 1; i <= 2; i++)
			{
				float side = i == 1 ? -1 : 1;
				list.Add(new GamesCharacter()
					.Set("_transform", Sprite("Character_" + i, characters.transform).transform)
					.Set("_showWp", Setups.Obj("CharacterShow_" + i, characters, 3.8f * side, -2.3f).transform)
					.Set("_hideWp", Setups.Obj("CharacterHide_" + i, characters, 7.5f * side, -2.3f).transform)
					.Set("_praise", new List<string> { "Audio.Games.Praise1", "Audio.Games.Praise2", "Audio.Games.Praise3" }));
			}
			parts.Characters = characters.AddComponent<GamesCharactersController>().Set("_characters", list);
			return parts;
		}
	}
}
