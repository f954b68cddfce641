using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using Store;
using UnityEngine;
using UnityEngine.SceneManagement;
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

		// keepPrefs: a restart that keeps what the app saved before it (a purchase, say).
		protected static void Start(string scene, Action prefs = null, bool keepPrefs = false)
		{
			Engine.Reset();
			ResetSingletons();
			// The billing stand-in's static events outlive the objects too: the store managers of earlier starts are dropped.
			foreach (FieldInfo f in typeof(AndroidInAppPurchaseManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
			{
				f.SetValue(null, null);
			}
			if (!keepPrefs)
			{
				PlayerPrefs.DeleteAll();
			}
			prefs?.Invoke();
			Player.Start(scene, false);
		}

		// A premium game, behind its purchase check: the test's own call makes the billing stand-in pay, unlock-all is
		// bought through the game's own store path, then the game starts as the host starts it, from the seed given.
		protected static void StartBought(string scene, int seed = 1)
		{
			Start("Logo");
			AndroidInAppPurchaseManager.TestSetPaid(true);
			InAppController.PurchaseProduct(InAppProduct.unlockAll);
			Player.Frame();
			AndroidInAppPurchaseManager.TestSetPaid(false);
			UnityEngine.Random.InitState(seed);
			Start(scene, keepPrefs: true);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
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
