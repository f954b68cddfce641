// Stand-in for UnityEngine's Debug, Time, Application, ParticleSystem, Animator, Renderer, Material, TextAsset and attributes (Unity can't be had here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		/// <summary>
		/// The level is written into the text as a prefix on standard output, unlike Unity, which
		/// records warnings and errors as their own log types.
		/// </summary>
		public static void LogWarning(object message) => Log("Warning: " + (message ?? "Null"));
		public static void LogError(object message) => Log("Error: " + (message ?? "Null"));
		public static void LogException(Exception exception) => Log("Exception: " + exception);
	}

	public static class Time
	{
		static double now, unscaled, fixedNow;
		static float delta;
		internal static bool fixing;
		public static float time => (float)(fixing ? fixedNow : now);
		public static float deltaTime => fixing ? fixedDeltaTime : delta;
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup => (float)unscaled;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			delta = dt * timeScale;
			unscaled += dt;
			now += delta;
		}
		internal static bool NextFixed()
		{
			fixing = fixedNow + fixedDeltaTime <= now + 1E-06;
			if (fixing) fixedNow += fixedDeltaTime;
			return fixing;
		}
		internal static void Reset()
		{
			now = unscaled = fixedNow = 0;
			delta = unscaledDeltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixing = false;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static NetworkReachability reachability;
		/// <summary>
		/// This is always Android, unlike Unity, which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability => reachability;
		public static void SetInternetReachability(NetworkReachability value) => reachability = value;
		/// <summary>
		/// The path comes from the GAME_DATA_PATH environment variable when it is set and not
		/// empty, else from a folder under the user profile, unlike Unity, which picks a
		/// per-application folder for the platform.
		/// </summary>
		public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_PATH") is string p && p != ""
			? p : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Games");
		/// <summary>
		/// This only prints the URL and does not open it, and Quit below only prints as well,
		/// unlike Unity, which opens the URL and closes the player.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void Quit() => Console.WriteLine("Application.Quit");
	}

	public sealed class ParticleSystem : Component
	{
		[NonSerialized] bool playing;
		bool emitting = true;
		MinMaxCurve rate = new MinMaxCurve(10f);

		public bool isPlaying => playing;
		public float duration { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public EmissionModule emission => new EmissionModule(this);
		public void Play(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }
		public void Stop(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = false; }
		IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public bool enabled { get => ps.emitting; set => ps.emitting = value; }
			public MinMaxCurve rateOverTime { get => ps.rate; set => ps.rate = value; }
			public MinMaxCurve rate { get => ps.rate; set => ps.rate = value; }
		}

		[Serializable]
		public struct MinMaxCurve
		{
			public float constant { get; set; }
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		[NonSerialized] internal string state;
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public void Play(string stateName) => state = stateName;
	}

	public class Material : Object
	{
		public int renderQueue { get; set; } = 2000;
		internal Material() { name = "Default-Material"; }
	}

	public class Renderer : Component
	{
		Material[] mats = { new Material() };
		public bool enabled { get; set; } = true;
		public Material[] materials { get => mats; set => mats = value; }
	}

	public class MeshRenderer : Renderer { }

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes; }
		public string text => Encoding.UTF8.GetString(data);
		public byte[] bytes => data;
		public override string ToString() => text;
	}

	public class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

// Namespaces that src imports without using a member of them.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class UserProfile { }
}
