/*
 * Drives the game from a console. Main starts the player on the scene named by the first argument,
 * or on Logo when there is none. It then reads lines from standard input and passes each non-empty
 * one to Player.Command, printing the result or the error, until input ends or a line starts with
 * quit. Each Player command sends a touch, key, tilt or pause to Engine and then advances fixed
 * 1/30 s frames, sleeping between frames only when RealTime is set. Start has to run first,
 * because it resets Engine, registers the scene setups once and loads the first scene.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Games;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	// The start: plays the Unity player's part. Loads the build's first scene (or the one named) and reads commands.
	public static class Program
	{
		public const float FrameTime = 1f / 30f;

		public static int Main(string[] args)
		{
			// Real time is on here so that a person at the console sees the game at its normal
			// pace.
			Player.Start(args.Length > 0 ? args[0] : "Logo", true);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// Empty entries are dropped, so repeated spaces add no empty words and a line made
				// only of spaces is skipped.
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "quit")
				{
					break;
				}
				// Any exception a command throws, such as a missing object or an unparsable
				// number, is printed and the loop keeps reading.
				try
				{
					Console.WriteLine(Player.Command(words));
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
			return 0;
		}
	}

	// The player's loop and the typed commands; tests drive the same calls.
	public static class Player
	{
		/// <summary>
		/// When false, Frame does not sleep, so frames advance as fast as the caller drives them.
		/// </summary>
		public static bool RealTime;
		/// <summary>
		/// Guards the one-time setup, so a second Start, which resets Engine, does not register the
		/// setups or the sound logger again.
		/// </summary>
		private static bool registered;

		public static void Start(string scene, bool realTime)
		{
			RealTime = realTime;
			Engine.Reset();
			if (!registered)
			{
				registered = true;
				Setups.RegisterAll();
				Engine.SoundStarted += source =>
				{
					SoundItemPoolObject item = source.GetComponent<SoundItemPoolObject>();
					// Prints the pool item's SoundKey when the source has one, otherwise the
					// clip's name.
					Console.WriteLine("[sound] " + (item != null ? item.SoundKey : source.clip.name));
				};
			}
			// A game named at the start opens only when the game's own rule says it is available, as the map's buttons ask.
			GamesData game = SingletonMonoBehaviour<GameConfiguration>.Instance.GamesConfiguration.ConfigurationData.GamesConfiguration.FirstOrDefault(g => g.LevelId.ToString() == scene);
			// A scene name that matches no game's LevelId gives null here and loads unchanged.
			if (game != null && !game.IsAvailable)
			{
				Console.WriteLine(scene + " is locked until all games are bought");
				scene = "Logo";
			}
			SceneManager.sceneLoaded += (s, m) => Console.WriteLine("[scene] " + s.name);
			SceneManager.LoadScene(scene);
			// The load takes effect at the end of the first frame; the scene's Start runs in the second.
			Frame();
			Frame();
		}

		public static void Frame()
		{
			Engine.Frame(Program.FrameTime);
			if (RealTime)
			{
				// With FrameTime at 1/30 s, this sleeps (int)33.3 = 33 ms.
				Thread.Sleep((int)(Program.FrameTime * 1000));
			}
		}

		public static void Wait(float seconds)
		{
			// Wait(0) or a negative time runs no frame; one second runs about 30 frames.
			for (float t = 0; t < seconds; t += Program.FrameTime)
			{
				Frame();
			}
		}

		public static GameObject Find(string name)
		{
			// Only objects active in the hierarchy count, and the first match wins when names
			// repeat; the ArgumentException reaches Main's catch.
			return Engine.SceneObjects().FirstOrDefault(o => o.activeInHierarchy && o.name == name)
				?? throw new ArgumentException("no active object " + name);
		}

		// The camera that draws the object: the highest-depth enabled camera whose culling mask has its layer.
		public static Camera CameraFor(GameObject go)
		{
			// Example: for layer 5 the test is mask & 32. First throws when no camera draws that
			// layer.
			return Camera.allCameras.Where(c => (c.cullingMask & (1 << go.layer)) != 0).OrderByDescending(c => c.depth).First();
		}

		public static void Tap(string name)
		{
			GameObject go = Find(name);
			// The touch lands on the screen point of the object's pivot.
			Engine.TouchDown(CameraFor(go).WorldToScreenPoint(go.transform.position));
			Frame();
			Engine.TouchUp();
			Frame();
			// One frame passes with the finger down and two after release, so the release and
			// whatever it starts are processed before the next command.
			Frame();
		}

		public static void Drag(string name, float x, float y)
		{
			GameObject go = Find(name);
			Camera camera = CameraFor(go);
			Vector3 start = camera.WorldToScreenPoint(go.transform.position);
			// The target keeps the object's own z, so only x and y change in world space.
			Vector3 end = camera.WorldToScreenPoint(new Vector3(x, y, go.transform.position.z));
			Engine.TouchDown(start);
			Frame();
			// Ten moves at 10%, 20% … 100% of the way, so the last one lands exactly on the end
			// point.
			for (int i = 1; i <= 10; i++)
			{
				Engine.TouchMove(Vector3.Lerp(start, end, i / 10f));
				Frame();
			}
			Engine.TouchUp();
			Frame();
			Frame();
		}

		public static string Show(string name)
		{
			// A null name lists every active object, one per line; a name that matches nothing
			// gives an empty string.
			return string.Join("\n", Engine.SceneObjects().Where(o => o.activeInHierarchy && (name == null || o.name == name)).Select(Describe));
		}

		private static string Describe(GameObject o)
		{
			Vector3 p = o.transform.position;
			// Invariant culture keeps '.' as the decimal sign; for example, x = -0.333 prints as
			// -0.33.
			string s = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##})", o.name, p.x, p.y, p.z);
			tk2dBaseSprite sprite = o.GetComponent<tk2dBaseSprite>();
			if (sprite != null)
			{
				s += string.Format(CultureInfo.InvariantCulture, " sprite={0} alpha={1:0.##}", sprite.CurrentSprite.name, sprite.color.a);
			}
			tk2dTextMesh text = o.GetComponent<tk2dTextMesh>();
			if (text != null)
			{
				s += string.Format(CultureInfo.InvariantCulture, " text=\"{0}\" alpha={1:0.##}", text.text, text.color.a);
			}
			return s;
		}

		// The user presses a button of the system dialog on screen.
		public static string Answer(string button)
		{
			// The most recently shown dialog with that button wins. Command joins the remaining
			// words with spaces, so button labels can contain spaces.
			MobileSystemDialog dialog = MobileSystemDialog.ShownDialogs.LastOrDefault(d => d.IsShown && d.Buttons.Contains(button))
				?? throw new ArgumentException("no dialog on screen with the button " + button);
			dialog.Answer(Array.IndexOf(dialog.Buttons, button));
			Frame();
			return "ok";
		}

		public static string Command(string[] words)
		{
			// A missing word throws IndexOutOfRangeException, which Main prints as an error.
			Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
			switch (words[0])
			{
				case "wait": Wait(number(1)); return "ok";
				case "tap": Tap(words[1]); return "ok";
				case "drag": Drag(words[1], number(2), number(3)); return "ok";
				// The key is the KeyCode member name, matched case-sensitively, e.g. Space.
				case "key": Engine.KeyPress(Enum.Parse<KeyCode>(words[1])); Frame(); return "ok";
				case "tilt": Engine.SetAcceleration(new Vector3(number(1), number(2), number(3))); Frame(); return "ok";
				case "pause": Engine.ApplicationPause(true); Frame(); return "ok";
				case "resume": Engine.ApplicationPause(false); Frame(); return "ok";
				case "show": return Show(words.Length > 1 ? words[1] : null);
				case "scene": return SceneManager.GetActiveScene().name;
				case "answer": return Answer(string.Join(" ", words.Skip(1)));
				default: return "commands: wait S | tap NAME | drag NAME X Y | key NAME | tilt X Y Z | pause | resume | show [NAME] | scene | answer BUTTON | quit";
			}
		}
	}
}
