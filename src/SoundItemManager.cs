/*
 * Plays configured sounds on pooled audio objects and broadcasts stop, volume and mute changes to
 * them through static events. Each scene load returns the pooled objects, reloads the sounds
 * listed for the current level and starts those marked play-on-awake. Sounds requested by id but
 * absent from that list are loaded from config and cached until the next load. Sound and music
 * on/off states live in SerializedPrefsBool values under fixed keys, and the static API reaches
 * them through the singleton instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class SoundItemManager : SingletonMonoBehaviour<SoundItemManager>
{
	#region Members

	/// <summary>
	/// How stop and volume requests select sounds: key compares with the sound id, tag with the tag
	/// given when the sound was played.
	/// </summary>
	public enum SoundKeyType
	{
		key,
		tag,
	}

	/// <summary>
	/// Playing pool objects subscribe to these events and unsubscribe when released or disabled.
	/// </summary>
	public static event Action OnStopAllSounds;

	public static event Action<SoundKeyType, string, float> OnStopSound;

	public static event Action<SoundGroup, bool> OnChangeSoundGroupState;

	public static event Action<SoundKeyType, string, float, float> OnChangeSoundVolume; 

	private const string SoundItemObjectPrefabPath = "Audio/SoundItemPoolObject";

	private const string SoundsStatePrefsName = "IS_SOUNDS_ENABLED";
	private const string MusicStatePrefsName = "IS_MUSIC_ENABLED";

	private static GenericPool<SoundItemPoolObject> SoundItemPool;

	private SerializedPrefsBool _soundsEnabled;
	private SerializedPrefsBool _musicEnabled;
	private List<SoundItem> _sceneSounds = new List<SoundItem>();

	/// <summary>
	/// Both states are created with default true; setting one raises OnChangeSoundGroupState so
	/// playing sounds in that group recompute their volume at once.
	/// </summary>
	public static bool SoundsEnabled
	{
		get {return SingletonMonoBehaviour<SoundItemManager>.Instance._soundsEnabled.Value;}
		set
		{
			SingletonMonoBehaviour<SoundItemManager>.Instance._soundsEnabled.Value = value;
			if(OnChangeSoundGroupState != null)
				OnChangeSoundGroupState(SoundGroup.sound, value);
		}
	}

	public static bool MusicEnabled
	{
		get {return SingletonMonoBehaviour<SoundItemManager>.Instance._musicEnabled.Value;}
		set
		{
			SingletonMonoBehaviour<SoundItemManager>.Instance._musicEnabled.Value = value;
			if(OnChangeSoundGroupState != null)
				OnChangeSoundGroupState(SoundGroup.music, value);
		}
	}

	#endregion

	#region Unity methods

	protected override void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelLoaded;
	}

	protected override void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelLoaded;
	}

	protected override void OnAwake()
	{
		_soundsEnabled = new SerializedPrefsBool(SoundsStatePrefsName, true);
		_musicEnabled = new SerializedPrefsBool(MusicStatePrefsName, true);

		SoundItemPool = new GenericPool<SoundItemPoolObject>(Resources.Load(SoundItemObjectPrefabPath) as GameObject, 5, transform);
		_sceneSounds = LoadCurrentSceneSounds();
	}

	#endregion Unity methods

	#region Implementation

	#region Play sound methods

	/// <summary>
	/// A key missing from the scene list is loaded from config and cached; if the config lacks it,
	/// the callback runs at once and nothing plays.
	/// </summary>
	public static void PlaySound(string key, string tagToStop = "", Action callback = null)
	{
		if (string.IsNullOrEmpty(key))
		{
			return;
		}

		if (!IsExistsSoundItem(key))
		{
			SoundItem soundItem = SoundItemSerialization.LoadSoundItem(key);
			if (soundItem != null)
			{
				SingletonMonoBehaviour<SoundItemManager>.Instance._sceneSounds.Add(soundItem);
			}
			else
			{
				if (callback != null)
				{
					callback();
				}
				return;
			}
		}

		SoundItemPlay(GetSoundItem(key), tagToStop, callback);
	}

	public static void PlaySound(SoundItem soundItem, string tagToStop = "", Action callback = null)
	{
		SoundItemPlay(soundItem, tagToStop, callback);
	}

	/// <summary>
	/// True while any active pooled object has this sound id, whatever its tag.
	/// </summary>
	public static bool IsPlayed(string key)
	{
		var currentSounds = SoundItemPool.GetAllActiveObjects();
		if (!currentSounds.IsNullOrEmpty())
		{
			var soundObject = currentSounds.FirstOrDefault((a) => a.SoundKey == key);
			if (soundObject != null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The key is a localization key whose text is the sound id; an empty translation skips
	/// playback but still runs the callback.
	/// </summary>
	public static void PlayLocalizedSound(string key, string tagToStop = "", Action callback = null)
	{
		string soundPath = LanguageManager.Instance.GetTextValue(key);
		if (!string.IsNullOrEmpty(soundPath))
		{
			PlaySound(soundPath, tagToStop, callback);
		}
		else if (callback != null)
		{
			callback();
		}
	}

	public static bool IsPlayedLocalizedSound(string key)
	{
		string soundPath = LanguageManager.Instance.GetTextValue(key);
		if (!string.IsNullOrEmpty(soundPath))
		{
			return IsPlayed(soundPath);
		}

		return false;
	}

	private static void SoundItemPlay(SoundItem soundItem, string tag, Action callback)
	{
		var soundObject = SoundItemPool.GetObjectFromPool();
		soundObject.Play(soundItem, tag, callback);
	}

	#endregion

	public static void ReleaseSound(SoundItemPoolObject soundItemObject)
	{
		if (SoundItemPool.IsObjectExistInPool(soundItemObject))
		{
			SoundItemPool.ReleaseObject(soundItemObject);
		}
	}

	public static void StopAll()
	{
		if (OnStopAllSounds != null)
		{
			OnStopAllSounds();
		}
	}
	
	/// <summary>
	/// A negative time stops matching sounds at once; zero or more fades them out over that many
	/// seconds.
	/// </summary>
	public static void StopSound(SoundKeyType keyType, string value, float time = 0)
	{
		if (OnStopSound != null)
		{
			OnStopSound(keyType, value, time);
		}
	}

	/// <summary>
	/// Flips and returns the new state of sound or music; any other group is left alone and reports
	/// true.
	/// </summary>
	public static bool SwitchSoundGroupState(SoundGroup group)
	{
		switch (group)
		{
			case SoundGroup.sound:
				SoundsEnabled = !SoundsEnabled;
				return SoundsEnabled;
			case SoundGroup.music:
				MusicEnabled = !MusicEnabled;
				return MusicEnabled;
		}

		return true;
	}

	public static bool GetSoundGroupState(SoundGroup group)
	{
		switch (group)
		{
			case SoundGroup.sound:
				return SoundsEnabled;
			case SoundGroup.music:
				return MusicEnabled;
		}

		return true;
	}

	public static bool IsExistsSoundItem(string key)
	{
		return SingletonMonoBehaviour<SoundItemManager>.Instance._sceneSounds
			.Where(a => a.SoundId == key)
			.Any();
	}

	private static SoundItem GetSoundItem(string key)
	{
		return SingletonMonoBehaviour<SoundItemManager>.Instance._sceneSounds
			.Where(a => a.SoundId == key)
			.FirstOrDefault();
	}

	/// <summary>
	/// Play-on-awake entries start here, before the list is stored, through the overload that needs
	/// no lookup.
	/// </summary>
	private List<SoundItem> LoadCurrentSceneSounds()
	{
		var sceneSounds = SoundItemSerialization.LoadSceneSounds(LevelChanger.CurrentLevel.Level);
		
		//Play
		sceneSounds.Where((a) => a.PlayOnAwake).ToList().ForEach((a) => PlaySound(a));
		
		return sceneSounds;
	}

	#endregion Implementation

	#region SceneChangerActions

	/// <summary>
	/// Pooled objects are returned before the new list replaces the old one, which drops sounds
	/// cached on demand.
	/// </summary>
	protected override void OnLevelLoaded(Scene scene, LoadSceneMode loadSceneMode)
	{
		SoundItemPool.ReleaseAllObjects();
		_sceneSounds = LoadCurrentSceneSounds();
	}

	/// <summary>
	/// Volume is a 0 to 1 factor on each matching sound's configured volume, tweened over time
	/// seconds.
	/// </summary>
	public static void ChangeSoundVolume(SoundKeyType keyType, string key, float volume, float time)
	{
		if (OnChangeSoundVolume != null)
		{
			OnChangeSoundVolume(keyType, key, volume, time);
		}
	}

	#endregion
}
