/*
 * On Start, deserializes one fixed song resource, hands it to the player and starts non-manual
 * playback.
 */
using UnityEngine;
using Newtonsoft.Json;
using Games.Music.Config;

namespace Games.Music
{
	public class MainPlayerTesting : MonoBehaviour
	{
		[SerializeField]
		private SoundPlayer player;

		private SoundConfig testConfig;

		private void Start()
		{
			testConfig = JsonConvert.DeserializeObject<SoundConfig>(Resources.Load<TextAsset>("SongsConfig/The Quamedor - Theme Song - v0.9.7").text);
			player.SetConfig(testConfig);
			player.StartPlayer(false);
		}
	}
}
