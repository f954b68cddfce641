/*
 * Builds the intro comic scene. Its three slides sit far apart along x: City at 0, Heroes at 100
 * and ReadyForHelp at 200. The main camera and a second camera inside the help slide each carry a
 * skip button that loads MenuMap. All the pieces go to ComixController, which is the only script
 * added here.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Host.Scenes
{
	// The intro comic: the city slide (camera pans over it), the heroes slide, the help slide with its own camera.
	public static class ComixZone
	{
		public static void Register()
		{
			Engine.RegisterScene("ComixZone", () =>
			{
				Camera camera = Common.MainCamera();
				List<tk2dUIItem> skip = new List<tk2dUIItem> { SkipButton("SkipButton", camera.transform) };

				GameObject city = Setups.Obj("City");
				List<Transform> levels = new List<Transform>();
				for (int i = 1; i <= 4; i++)
				{
					// Level sprites at x 4, 10, 16, 22 within City, with y alternating -1, 1, -1,
					// 1.
					levels.Add(Common.Sprite("Level_" + i, city.transform, 6 * i - 2, i % 2 == 0 ? 1 : -1).transform);
				}

				GameObject heroes = Setups.Obj("Heroes", null, 100);
				List<tk2dSprite> quamedor = new List<tk2dSprite>();
				List<tk2dTextMesh> names = new List<tk2dTextMesh>(), shadows = new List<tk2dTextMesh>();
				for (int i = 1; i <= 4; i++)
				{
					// Heroes at local x -2, 3, 8, 13; their name texts start empty.
					Transform hero = Common.Sprite("Hero_" + i, heroes.transform, 5 * i - 7).transform;
					quamedor.Add(hero.GetComponent<tk2dSprite>());
					// The shadow sits 0.05 right and 0.05 lower than the name it backs.
					shadows.Add(Common.Text("HeroNameShadow_" + i, hero, "", 0.05f, -2.55f));
					names.Add(Common.Text("HeroName_" + i, hero, "", 0, -2.5f));
				}

				GameObject help = Setups.Obj("ReadyForHelp", null, 200);
				Camera helpCamera = Setups.Obj("HelpCamera", help, 0, 0, -10).AddComponent<Camera>();
				helpCamera.orthographic = true;
				helpCamera.orthographicSize = 3.84f;
				// Like the main camera, it draws every layer except the UI layer.
				helpCamera.cullingMask = ~(1 << Setups.UiLayer);
				skip.Add(SkipButton("SkipButtonHelp", helpCamera.transform));
				List<Transform> signs = new List<Transform>();
				for (int i = 1; i <= 3; i++)
				{
					// Sign places at local x -3, 0, 3; each sign starts 8 units below its place.
					signs.Add(Common.Sprite("HelpSign_" + i, Setups.Obj("HelpSignPlace_" + i, help, 3 * i - 6).transform, 0, -8).transform);
				}

				Setups.Obj("ComixController").AddComponent<ComixController>()
					.Set("skipButtons", skip)
					.Set("city", city.transform)
					.Set("heroes", heroes.transform)
					.Set("readyForHelp", help.transform)
					.Set("heroesCameraPosLeft", Setups.Obj("HeroesCameraPosLeft", heroes, -10).transform)
					.Set("heroesCameraPosRight", Setups.Obj("HeroesCameraPosRight", heroes, 15).transform)
					.Set("tk2dCamera", camera.GetComponent<tk2dCamera>())
					.Set("levels", levels)
					.Set("thirdSlideCameraDarkScreen", Common.Sprite("HelpDarkScreen", helpCamera.transform))
					.Set("darkScreen", Common.Sprite("DarkScreen", camera.transform, 0, 0, 0))
					.Set("fixiSign", new List<tk2dSprite> { Common.Sprite("FixiSign", city.transform, 27.32f, 8.5f) })
					.Set("quamedor", quamedor)
					.Set("fixiNames", names)
					.Set("fixiNamesShadow", shadows)
					.Set("fixiNamesAudioID", new List<string> { "Audio.Comics.Page2.Hero1", "Audio.Comics.Page2.Hero2", "Audio.Comics.Page2.Hero3", "Audio.Comics.Page2.Hero4" })
					.Set("thirdSlideHelpSigns", signs);
			});
		}

		private static tk2dUIItem SkipButton(string name, Transform camera)
		{
			// Placed at the camera's lower right.
			LevelChangerButton button = Setups.Button<LevelChangerButton>(name, camera, 4.4f, -3.2f).Set("_levelId", LevelId.MenuMap);
			// Adding 8 to local z moves the button ahead of the camera along its view.
			button.transform.localPosition += new Vector3(0, 0, 8);
			return button.GetComponent<tk2dUIItem>();
		}
	}
}
