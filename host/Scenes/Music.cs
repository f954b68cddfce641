/*
 * Builds two scenes. Music wires one SoundPlayer into a manual player, a two-layer scrolling
 * background, a spark spawner fed from an inactive sample spark, the catcher Simla, a play button
 * and one button per instrument. It hands them, with three song configs, to the game controller.
 * MusicPlayerTesting makes only a camera and the same kind of player. Player creates a
 * SoundController before the player, and Tapped makes each button receive PlayInstrument on touch
 * down.
 */
using System.Collections.Generic;
using Games;
using Games.Music;
using UnityEngine;

namespace Host.Scenes
{
	// Music: each tap on the play button keeps the song going for a moment and moves Simla to the next spark;
	// the song's end ends the game. MusicPlayerTesting: MainPlayerTesting plays the theme song on its own.
	public static class MusicScene
	{
		private static readonly string[] Songs = { "The Quamedor - Theme Song - v0.9.7", "Steps Up", "Steps Down" };

		public static void Register()
		{
			Engine.RegisterScene("Music", () =>
			{
				Common.GameParts parts = Common.Game();
				SoundPlayer player = Player();
				ManualPlayerTesting manual = player.gameObject.AddComponent<ManualPlayerTesting>().Set("player", player);

				Transform back = Setups.Obj("Background", null, 0, -3.84f, 5).transform;
				List<SimpleBackgroundLayer> layers = new List<SimpleBackgroundLayer>();
				for (int i = 1; i <= 2; i++)
				{
					// Layer i sits at z -i and gets speed coefficient 0.5 × i: layer 1 gets 0.5
					// and layer 2, at z -2, gets 1.0.
					SimpleBackgroundLayer layer = Setups.Obj("Layer_" + i, back, 0, 0, -i).AddComponent<SimpleBackgroundLayer>();
					List<tk2dSprite> tiles = new List<tk2dSprite>();
					for (int t = 1; t <= 6; t++)
					{
						// All six tiles of a layer start at the same x of 20, each scaled 4 by
						// 7.68.
						tk2dSprite tile = Common.Sprite("Tile_" + i + "_" + t, layer.transform, 20);
						tile.scale = new Vector3(4, 7.68f, 1);
						tiles.Add(tile);
					}
					layers.Add(layer.Set("backgroundTiles", tiles).Set("speedCoef", 0.5f * i));
				}
				SimpleBackgroundController background = back.gameObject.AddComponent<SimpleBackgroundController>()
					.Set("backgroundConfig", layers).Set("backgroundCamera", parts.Tk2dCamera);

				Transform sparks = Setups.Obj("Sparks").transform;
				GameObject spark = Common.Sprite("Spark", sparks).gameObject;
				SphereCollider trigger = spark.AddComponent<SphereCollider>();
				trigger.isTrigger = true;
				trigger.radius = 0.3f;
				spark.AddComponent<MusicSparkController>();
				// The sample is deactivated, so it neither shows nor triggers; the spawner gets it
				// as sparkSample.
				spark.SetActive(false);
				List<Transform> points = new List<Transform>();
				for (int i = 0; i < 3; i++)
				{
					// Three spawn points sit at x 6 with y -1.5, 0 and 1.5; the end point sits at
					// x -6.
					points.Add(Setups.Obj("SparkSpawn_" + (i + 1), sparks, 6, 1.5f * i - 1.5f).transform);
				}
				MusicSparkSpawner spawner = sparks.gameObject.AddComponent<MusicSparkSpawner>().Set("background", background)
					.Set("sparkSample", spark.transform).Set("sparkSpawnPoints", points).Set("sparkEndPoint", Setups.Obj("SparkEnd", sparks, -6).transform);

				GameObject simla = Common.Sprite("Simla", null, -3.5f).gameObject;
				simla.AddComponent<BoxCollider>();
				// A kinematic Rigidbody lets Unity report trigger contacts between Simla's
				// collider and the sparks' trigger spheres without physics moving her.
				simla.AddComponent<Rigidbody>().isKinematic = true;
				PlayerController catcher = simla.AddComponent<PlayerController>()
					.Set("catchPoint", Setups.Obj("CatchPoint", simla).transform).Set("sparkSpawner", spawner);

				NewInstrumentButton play = Setups.Button<NewInstrumentButton>("PlayButton", null, 3.8f);
				// Shifted to z -1, one unit nearer than objects at z 0.
				play.transform.localPosition += new Vector3(0, 0, -1);
				Tapped(play).Set("button", Common.Sprite("PlayButtonPulse", play.transform).transform).Set("player", catcher).Set("manualPlayer", manual).Set("sparkSpawner", spawner).Set("background", background);
				for (Instruments i = Instruments.dh; i <= Instruments.vx; i++)
				{
					// x is 1.5 × the instrument's enum value − 5.25; if dh is 0, dh sits at -5.25
					// and each following instrument 1.5 further right.
					InstrumentButton button = Setups.Button<InstrumentButton>("InstrumentButton_" + i, null, 1.5f * (int)i - 5.25f, -3.1f);
					button.transform.localPosition += new Vector3(0, 0, -1);
					Tapped(button).Set("manualPlayer", manual).Set("instrumentName", i).Set("snoopAnimator", button.gameObject.AddComponent<tk2dSpriteAnimator>());
				}

				List<TextAsset> configs = new List<TextAsset>();
				foreach (string song in Songs)
				{
					// Configs load in Songs order from SongsConfig/, each under its song name.
					configs.Add(Resources.Load<TextAsset>("SongsConfig/" + song));
				}
				Setups.Obj("GameController").AddComponent<MusicGameController>()
					.Set("_gameId", GamesId.music).Set("progressBar", parts.ProgressBar)
					.Set("player", player).Set("spawner", spawner).Set("background", background).Set("configs", configs).Set("simla", catcher);
			});

			Engine.RegisterScene("MusicPlayerTesting", () =>
			{
				Common.MainCamera();
				SoundPlayer player = Player();
				player.gameObject.AddComponent<MainPlayerTesting>().Set("player", player);
			});
		}

		// The song player with the note pool and a holder for every instrument; each holder's notes are blank clips named C4 to C5.
		private static SoundPlayer Player()
		{
			Setups.Obj("SoundController").AddComponent<SoundController>();
			GameObject go = Setups.Obj("SoundPlayer");
			List<AudioClip> notes = new List<AudioClip>();
			foreach (string name in new[] { "C4", "D4", "E4", "F4", "G4", "A4", "B4", "C5" })
			{
				// Instantiate copies the blank clip, so each note carries its own name without
				// renaming the loaded asset.
				AudioClip clip = Object.Instantiate(Resources.Load<AudioClip>("Audio/blank"));
				clip.name = name;
				notes.Add(clip);
			}
			List<InstrumentHolder> holders = new List<InstrumentHolder>();
			for (Instruments i = Instruments.dh; i <= Instruments.vx; i++)
			{
				// Every holder gets the same notes list.
				holders.Add(Setups.Obj("Instrument_" + i, go).AddComponent<InstrumentHolder>().Set("instrumentName", i).Set("instrumentNotes", notes));
			}
			return go.AddComponent<SoundPlayer>().Set("instruments", holders);
		}

		// The button's tk2dUIItem sends PlayInstrument to it on touch down.
		private static T Tapped<T>(T button) where T : Component
		{
			tk2dUIItem item = button.GetComponent<tk2dUIItem>();
			// Expects the button to already have a tk2dUIItem. The message goes to the button's
			// own object, and the button is returned so setup can chain on.
			item.sendMessageTarget = button.gameObject;
			item.SendMessageOnDownMethodName = "PlayInstrument";
			return button;
		}
	}
}
