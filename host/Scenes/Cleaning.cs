/*
 * Builds the Cleaning scene. For each CleaningTaskType value it creates that type's tasks in Room,
 * one tool in the Tools set, and a spawn entry linking the tasks to the tool, then wires them to
 * the game controller along with three end stars. The type's integer value indexes places and
 * toolNames, so both arrays have four rows in enum order, and a fifth enum value would throw. Task
 * builds the look each type needs. Tool builds the sliding root, which starts below the screen.
 */
using System;
using System.Collections.Generic;
using Games;
using Games.Cleaning;
using UnityEngine;

namespace Host.Scenes
{
	// Cleaning: the tool shown at the bottom (Hammer, then Sponge, Pliers, Plunger) is dragged onto the room's tasks of its
	// type (Broken_N, Mud_N, Electric_N, Commode_1); tasks that start already fixed take no tool.
	public static class CleaningScene
	{
		public static void Register()
		{
			Engine.RegisterScene("Cleaning", () =>
			{
				Common.GameParts parts = Common.Game();
				GameObject room = Setups.Obj("Room");
				Transform help = Setups.Obj("Help").transform;
				GameObject set = Setups.Obj("Tools", null, 0, -2.8f, -2);
				CleaningInstrumentSet instrumentSet = set.AddComponent<CleaningInstrumentSet>();
				List<CleaningTaskSpawnData> data = new List<CleaningTaskSpawnData>();
				List<CleaningInstrument> tools = new List<CleaningInstrument>();
				string[] toolNames = { "Hammer", "Sponge", "Pliers", "Plunger" };
				float[][] places = { new[] { -4f, 2.3f, -1.5f, 2.5f, 1f, 2.2f }, new[] { -3f, 0.5f, 0f, 0.8f, 3.5f, 1.4f }, new[] { -1.5f, -0.8f, 2f, -0.6f }, new[] { 4f, -1f } };
				foreach (CleaningTaskType type in Enum.GetValues(typeof(CleaningTaskType)))
				{
					// Capitalises the enum name, e.g. broken → Broken, which gives task names
					// Broken_1 and the voice key suffix.
					string kind = char.ToUpper(type.ToString()[0]) + type.ToString().Substring(1);
					List<CleaningTask> tasks = new List<CleaningTask>();
					// Each row holds x, y pairs; broken gets three pairs, giving Broken_1 at (-4,
					// 2.3), Broken_2 at (-1.5, 2.5) and Broken_3 at (1, 2.2), while the last row
					// has the single Commode_1 at (4, -1).
					float[] xy = places[(int)type];
					for (int i = 0; i < xy.Length; i += 2)
					{
						tasks.Add(Task(type, kind + "_" + (i / 2 + 1), room.transform, xy[i], xy[i + 1]));
					}
					CleaningInstrument tool = Tool(toolNames[(int)type], type, kind, set.transform, instrumentSet, help);
					tools.Add(tool);
					data.Add(new CleaningTaskSpawnData().Set("_description", kind).Set("_taskType", type).Set("_instrument", tool).Set("_tasks", tasks));
				}
				// The set moves between these two positions; the hidden one is 3 units down.
				instrumentSet.Set("_instruments", tools).Set("_showPos", Vector3.zero).Set("_hidePos", new Vector3(0, -3, 0));
				List<tk2dSprite> stars = new List<tk2dSprite>();
				for (int i = 1; i <= 3; i++)
				{
					// Stars at x -3, 0, 3 with y 1.5, 0.5, 1.5, because i % 2 is 1, 0, 1; alpha 0
					// keeps them invisible at first.
					stars.Add(Common.Sprite("Star_" + i, null, -6 + 3 * i, 0.5f + i % 2, 0));
					// Vector3.back is -z, so each star moves 3 units toward the camera.
					stars[i - 1].transform.position += Vector3.back * 3;
				}
				Setups.Obj("GameController").AddComponent<CleaningGameController>()
					.Set("_gameId", GamesId.cleaning).Set("progressBar", parts.ProgressBar).Set("_effectParent", parts.EffectParent)
					.Set("_taskSpawnData", data).Set("_endGameStars", stars);
			});
		}

		// A task: its collider, the hint's waypoint and the look that its fix changes.
		private static CleaningTask Task(CleaningTaskType type, string name, Transform room, float x, float y)
		{
			GameObject go = Setups.Obj(name, room, x, y);
			// The hint's waypoint sits up and to the right of the task, one unit nearer the
			// camera.
			Transform helpWp = Setups.Obj(name + "Help", go, 0.3f, 0.3f, -1).transform;
			CleaningTask task;
			switch (type)
			{
				case CleaningTaskType.broken:
					// The repaired look starts at alpha 0, while the dirt sprite for mud starts
					// fully visible.
					task = go.AddComponent<CleaningTaskBrokens>().Set("_sprite", Common.Sprite(name + "Repaired", go.transform, 0, 0, 0));
					break;
				case CleaningTaskType.mud:
					task = go.AddComponent<CleaningTaskMud>().Set("_sprite", Common.Sprite(name + "Dirt", go.transform));
					break;
				case CleaningTaskType.electric:
					task = go.AddComponent<CleaningTaskElectric>().Set("_particles", Setups.Obj(name + "Sparks", go).AddComponent<ParticleSystem>());
					break;
				default:
					// Every type other than broken, mud and electric falls here and becomes a
					// commode, with its handle tilted 40° about z.
					Transform handle = Common.Sprite(name + "Handle", go.transform, 0.3f, 0.4f).transform;
					handle.localRotation = Quaternion.Euler(0, 0, 40);
					task = go.AddComponent<CleaningTaskCommode>().Set("_sprite", Common.Sprite(name + "Water", go.transform)).Set("_handle", handle);
					break;
			}
			// Every task gets its type, help waypoint and a BoxCollider, whichever branch built
			// it.
			return task.Set("_taskType", type).Set("_helpWp", helpWp).Set("_collider", go.AddComponent<BoxCollider>());
		}

		// A tool on its sliding root (hidden below the screen until the set shows it), with the inner "obj/sprite" that
		// moves under the finger and the cast point at its tip.
		private static CleaningInstrument Tool(string name, CleaningTaskType type, string kind, Transform set, CleaningInstrumentSet instrumentSet, Transform help)
		{
			// The root starts at y -3 inside the set, the same offset as the set's hide position.
			GameObject root = Setups.Obj(name + "Root", set, 0, -3);
			GameObject go = Setups.Obj(name, root);
			Transform inner = Setups.Obj("obj", go).transform;
			Common.Sprite("sprite", inner);
			Transform tip = Setups.Obj("tip", inner).transform;
			// _sfx uses the lowercase enum name (game cleaning broken), while the voice key uses
			// the capitalised kind.
			return go.AddComponent<CleaningInstrument>().Set("_castPoint", tip).Set("_rootTransform", root.transform).Set("_animator", go.AddComponent<Animator>())
				.Set("_taskType", type).Set("_innerObj", inner).Set("_helpParent", help).Set("_instrumentSet", instrumentSet)
				.Set("_sfx", "game cleaning " + type).Set("_toolVoice", "Audio.Games.Cleaning.Tool." + kind);
		}
	}
}
