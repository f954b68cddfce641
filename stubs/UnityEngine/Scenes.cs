// Stand-in for UnityEngine.SceneManagement and AsyncOperation: scenes are the set-ups registered with Engine.RegisterScene (Unity can't be had here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Complete()
		{
			isDone = true;
			progress = 1f;
			completed?.Invoke(this);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded => name != null;
	}

	public static class SceneManager
	{
		static Scene active = new Scene { buildIndex = -1 };
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => active;
		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
		public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex >= 0 && sceneBuildIndex < Engine.sceneOrder.Count ? Engine.sceneOrder[sceneBuildIndex] : "#" + sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!Engine.scenes.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return null;
			}
			var op = new AsyncOperation { scene = sceneName };
			loads.Add(op);
			return op;
		}

		// At the end of a frame, each requested load whose activation is allowed replaces the scene.
		internal static void RunLoads()
		{
			while (loads.Count > 0)
			{
				AsyncOperation op = loads[0];
				// Progress stays 0 until the frame's end and then jumps to 0.9 or straight to
				// done, where Unity raises it step by step while loading.
				if (!op.allowSceneActivation) { op.progress = 0.9f; return; }
				loads.RemoveAt(0);
				active = new Scene { name = op.scene, buildIndex = Engine.sceneOrder.IndexOf(op.scene) };
				Engine.LoadScene(op.scene);
				op.Complete();
				foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
					try { handler(active, LoadSceneMode.Single); }
					catch (Exception e) { Debug.LogException(e); }
			}
		}

		internal static void Reset()
		{
			active = new Scene { buildIndex = -1 };
			loads.Clear();
			sceneLoaded = null;
		}
	}
}
