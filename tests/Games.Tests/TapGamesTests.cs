/*
 * Plays three tap games through the Play fixture and checks that a MusicXML file deserializes into
 * the score model. Each game test starts a scene, advances it with Player frames or waits, taps
 * named objects, and asserts on the scene controller's GameState or Progress before calling Ended.
 * Fly is the Flappy steering step: each call may tap and then advances exactly one frame, so its
 * loop counts are frame budgets. The XML test finds its input next to this source file through
 * Here.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Games.Flappy;
using Games.Music;
using Games.WreckingTap;
using Host;
using MuseScore.FileFormat;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Games.Tests
{
	public class TapGamesTests : Play
	{
		// Taps whenever the player falls below the next gap's centre plus the offset.
		private static void Fly(Transform player, float offset)
		{
			// Takes the nearest obstacle whose x is still ahead of the player's x minus 0.6, so a
			// pipe being passed still counts; First throws if none is left.
			float gap = Engine.SceneObjects().Where(o => o.GetComponent<FlappyObstacle>() && o.transform.position.x > player.position.x - 0.6f)
				.OrderBy(o => o.transform.position.x).First().transform.position.y;
			// Taps only while falling or level, so there is no second tap on the way up. With a
			// gap at 1.0 and offset 0 it taps below y 0.5.
			if (player.position.y < gap + offset - 0.5f && player.GetComponent<Rigidbody>().velocity.y <= 0)
			{
				Player.Tap("Player");
			}
			Player.Frame();
		}

		[Fact]
		public void FlappyJumpsThroughGapsTakesACoinAndEndsOnAPipe()
		{
			StartBought("Flappy");
			FlappyGameController game = SceneController<FlappyGameController>.Instance;
			Transform player = Player.Find("Player").transform;
			// Tiles 7.68 wide: the float steps of their scroll miss -7.68 by a hair.
			Transform[] tiles = Player.Find("Background").transform.Cast<Transform>().ToArray();
			// The background offset and the tile spacing are both set to the tile width, so the
			// tiles sit at 0, 7.68, 15.36 and so on.
			Find<MovingObject>("Background").Set("_offset", 7.68f);
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i].localPosition = Vector3.right * 7.68f * i;
			}
			Player.Wait(1);
			Assert.Equal(GameStates.init, game.GameState);
			Assert.Equal(0f, player.position.y);
			Player.Tap("Player");
			Assert.Equal(GameStates.play, game.GameState);
			// The loop stops once CURRENCY moves off its default of 100, meaning a coin was taken,
			// or after 900 frames.
			for (int i = 0; i < 900 && PlayerPrefs.GetInt("CURRENCY", 100) == 100; i++)
			{
				Fly(player, 0);
			}
			Assert.Equal(101, PlayerPrefs.GetInt("CURRENCY", 100));
			// 20 s more: each tile that reached -7.68 is still put back behind the others.
			for (int i = 0; i < 600; i++)
			{
				Fly(player, 0);
			}
			// The range holds three tile widths, from just past one width behind to two widths
			// ahead.
			Assert.All(tiles, t => Assert.InRange(t.localPosition.x, -7.7f, 15.4f));
			for (int i = 0; i < 900 && game.GameState == GameStates.play; i++)
			{
				// An offset of 1.3 makes the player tap only below the gap centre plus 0.8, so it
				// flies high into a pipe and the state leaves play.
				Fly(player, 1.3f);
			}
			Assert.InRange(Player.Find("Stars(Clone)").transform.position.y, -3.4f, 3.4f);
			Player.Wait(1.5f);
			Ended();
		}

		[Fact]
		public void WreckingTapNetsCrittersThatAreUpIntoTheJarThenEnds()
		{
			StartBought("WreckingTap");
			WreckingTapGameController game = SceneController<WreckingTapGameController>.Instance;
			// Critters come faster than they hide: left alone, all are soon up, and spawning goes on.
			game.Set("timeBetweenShowWreckingObjects", 0.2f);
			// The critters are collected once, so the same array and order serve every round.
			WreckingObject[] critters = Engine.SceneObjects().Select(o => o.GetComponent<WreckingObject>()).Where(c => c != null).ToArray();
			// This critter is tapped before any is up, so Progress must stay 0 and the net must
			// stay fully transparent.
			Player.Tap(critters[0].transform.GetChild(0).name);
			Player.Wait(3);
			Assert.Equal(0f, game.Progress);
			Assert.Equal(0f, Find<tk2dSprite>("Net").color.a);
			for (int i = 1; i <= 5; i++)
			{
				WreckingObject up = null;
				for (int f = 0; f < 200 && up == null; f++, Player.Frame())
				{
					// Looks for a critter whose position field is more than 0.4 above its
					// transform's y. If none appears within 200 frames, up stays null and the tap
					// below throws.
					up = critters.FirstOrDefault(c => c.position.y - c.transform.position.y > 0.4f);
				}
				Player.Tap(up.transform.GetChild(0).name);
				Player.Wait(3);
				// Each netted critter adds a fifth. The third round expects 0.6, compared to three
				// decimals.
				Assert.Equal(i / 5f, game.Progress, 3);
			}
			Player.Wait(3);
			Ended();
		}

		[Fact]
		public void MusicTapsPlayTheSongToItsEndAndTheNextVisitPlaysTheNext()
		{
			Start("Music");
			Player.RealTime = true;
			MusicGameController game = SceneController<MusicGameController>.Instance;
			// Stores the first note of the loaded song so the reload can be shown to pick another.
			string first = game.Configs.Parts[0].Measures[0].Voices[0].Notes[0].Name;
			Player.Wait(1);
			Assert.Equal(0f, game.Progress);
			// Every tap must move Progress above 0. The loop ends when the state leaves play or
			// after 60 taps.
			for (int i = 0; i < 60 && game.GameState == GameStates.play; i++)
			{
				Player.Tap("PlayButton");
				Assert.True(game.Progress > 0);
			}
			Assert.Equal(1f, game.Progress, 1);
			Player.Wait(2.5f);
			Ended();
			SceneManager.LoadScene("Music");
			Player.Wait(0.1f);
			// The Music scene loaded again must start on a song whose first note differs.
			Assert.NotEqual(first, SceneController<MusicGameController>.Instance.Configs.Parts[0].Measures[0].Voices[0].Notes[0].Name);
			// The background enabled again lays its tiles anew: those in the chain all move alike.
			GameObject back = Player.Find("Background");
			// Turning the background off and on makes it lay out its tiles again.
			back.SetActive(false);
			back.SetActive(true);
			Transform[] tiles = back.transform.Find("Layer_1").Cast<Transform>().ToArray();
			float[] x = tiles.Select(t => t.position.x).ToArray();
			Player.Tap("PlayButton");
			Player.Wait(0.5f);
			// Only tiles that moved left are compared, and their shifts must agree within 0.05.
			float[] moved = tiles.Select((t, i) => t.position.x - x[i]).Where(d => d < 0).ToArray();
			Assert.InRange(moved.Max() - moved.Min(), 0, 0.05f);

			Start("MusicPlayerTesting");
			Player.RealTime = true;
			Player.Wait(3);
			Assert.True(Find<SoundPlayer>("SoundPlayer").CompletePlaying);
		}

		[Fact]
		public void MusicXmlScoreReadsIntoTheModel()
		{
			using FileStream file = File.OpenRead(Path.Combine(Here(), "MusicScore.xml"));
			var score = (ParcedFileClass.Scorepartwise)new XmlSerializer(typeof(ParcedFileClass.Scorepartwise)).Deserialize(file);
			Assert.Equal("Melody", score.Partlist.Scorepart.Single().Partname);
			ParcedFileClass.Measure[] measures = score.Part.Single().Measure.ToArray();
			Assert.Equal("2", measures[0].Attributes[0].Divisions);
			Assert.Equal("120", measures[0].Direction.Sound.Tempo);
			ParcedFileClass.Note[] notes = measures.SelectMany(m => m.Note).ToArray();
			// A rest has a null Pitch and maps to null, while the other notes read as step plus
			// octave.
			Assert.Equal(new[] { "C4", "E4", "F4", null, "A4" }, notes.Select(n => n.Pitch == null ? null : n.Pitch.Step + n.Pitch.Octave));
			Assert.Equal(new[] { "2", "2", "2", "4", "4" }, notes.Select(n => n.Duration));
			Assert.Equal("1", notes[2].Pitch.Alter);
			Assert.Equal("", notes[1].Chord);
			Assert.Equal("none", notes[0].Chord);
			Assert.Equal("", notes[3].Rest);
			Assert.Equal("2", notes[4].Voice);
			Assert.Equal("4", measures[1].Backup.Duration);
		}

		/// <summary>
		/// CallerFilePath gives the path of this source file, so the directory returned is the
		/// folder that holds MusicScore.xml.
		/// </summary>
		private static string Here([CallerFilePath] string path = "")
		{
			return Path.GetDirectoryName(path);
		}
	}
}
