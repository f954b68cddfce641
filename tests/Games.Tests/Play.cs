using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Tests
{
	// Starts the game as the host does, with fresh PlayerPrefs, frames run without waiting for the clock.
	public abstract class Play
	{
		static Play()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "games-tests-" + Environment.ProcessId));
		}

		// Each test starts from the same random numbers; a test may seed its own.
		protected Play()
		{
			UnityEngine.Random.InitState(1);
		}

		protected static void Start(string scene, Action prefs = null)
		{
			Engine.Reset();
			ResetSingletons();
			// The billing stand-in's static events outlive the objects too: the store managers of earlier starts are dropped.
			foreach (FieldInfo f in typeof(AndroidInAppPurchaseManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
			{
				f.SetValue(null, null);
			}
			PlayerPrefs.DeleteAll();
			prefs?.Invoke();
			Player.Start(scene, false);
		}

		// Engine.Reset destroys the singletons, whose OnDestroy marks them for good: let the next start create them anew.
		private static void ResetSingletons()
		{
			const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type type in typeof(SingletonMonoBehaviour<>).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				for (Type t = type; t != null; t = t.BaseType)
				{
					if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SingletonMonoBehaviour<>))
					{
						t.GetField("_instance", flags).SetValue(null, null);
						t.GetField("_isDestroyed", flags).SetValue(null, false);
					}
				}
			}
		}

		// The game's end: the MiniGameEnd popup is open.
		protected static void Ended()
		{
			Assert.True(SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened);
			Assert.NotNull(Player.Find("PopupGameEnd(Clone)"));
		}

		protected static T Find<T>(string name) where T : Component
		{
			return Player.Find(name).GetComponent<T>();
		}
	}
}
