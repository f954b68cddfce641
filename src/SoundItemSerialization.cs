/*
 * Reads the SoundsConfig list from Resources anew on each call and loads the AudioClip for every
 * entry it returns from that entry's resources path. Id lookup gives the first match or null;
 * scene lookup gives the entries listing the level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SoundItemSerialization
{
	private static List<SoundItem> LoadSoundConfig()
	{
		return FileManager.LoadConfigFromResources<List<SoundItem>>("SoundsConfig");
	}

	private static AudioClip LoadClipByPath(string resourcesPath)
	{
		return Resources.Load(resourcesPath) as AudioClip;
	}

	public static SoundItem LoadSoundItem(string key)
	{
		SoundItem soundItem = LoadSoundConfig()
			.Where(a => a.SoundId == key)
			.FirstOrDefault();

		if (soundItem != null)
		{
			soundItem.Clip = LoadClipByPath(soundItem.ClipResourcesPath);			
		}

		return soundItem;
	}

	public static List<SoundItem> LoadSceneSounds(LevelId levelId)
	{
		var sceneSounds = LoadSoundConfig()
			.Where(a => a.Scenes.FindIndex(b => b == levelId) >= 0)
			.ToList();

		sceneSounds.ForEach(a => a.Clip = LoadClipByPath(a.ClipResourcesPath));

		return sceneSounds;
	}
}
