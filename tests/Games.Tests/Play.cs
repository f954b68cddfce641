using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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

		protected static void Start(string scene, Action prefs = null)
		{
			PlayerPrefs.DeleteAll();
			ResetStatics();
			prefs?.Invoke();
			Player.Start(scene, false);
		}

		// Engine.Reset destroys objects without messages: forget the singletons and the handlers that destroyed objects left on static events.
		private static void ResetStatics()
		{
			const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type type in typeof(SingletonMonoBehaviour<>).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute))))
			{
				foreach (FieldInfo field in type.GetFields(flags).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsLiteral && !f.IsInitOnly))
				{
					field.SetValue(null, null);
				}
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

		protected static T Find<T>(string name) where T : Component
		{
			return Player.Find(name).GetComponent<T>();
		}
	}
}
