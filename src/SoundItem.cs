/*
 * Holds one sound's settings for the JSON sound config. Private fields carry the JSON data while
 * the matching properties are JSON-ignored, so each value is read and written once under its field
 * name. The copy constructor gives the copy its own scene list but shares the clip reference.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class SoundItem
{
	#region Members

	[JsonProperty] private string _soundId;
	[JsonProperty] private SoundGroup _group;
	[JsonProperty] private float _volume;
	[JsonProperty] private bool _playOnAwake;
	[JsonProperty] private bool _loop;
	[JsonProperty] private string _clipResourcesPath;
	/// <summary>
	/// Runtime only; the loader fills it from ClipResourcesPath.
	/// </summary>
	[JsonIgnore] public AudioClip Clip;
	/// <summary>
	/// Levels whose scene loads this sound as part of its sound list.
	/// </summary>
	[JsonProperty] private List<LevelId> _scenes = new List<LevelId>();

	#endregion

	#region Constructors

	public SoundItem()
	{
		_soundId = string.Empty;
		// Defaults: full volume, no autoplay, no looping; group and resources path keep their type
		// defaults.
		_volume = 1.0f;
		_playOnAwake = false;
		_loop = false;
		_scenes = new List<LevelId>();
	}

	public SoundItem(SoundItem soundItem)
	{
		_soundId = soundItem.SoundId;
		_group = soundItem.Group;
		_volume = soundItem.Volume;
		_playOnAwake = soundItem.PlayOnAwake;
		_loop = soundItem.Loop;
		_scenes = new List<LevelId>();
		_scenes.AddRange(soundItem.Scenes);
		_clipResourcesPath = soundItem.ClipResourcesPath;
		Clip = soundItem.Clip;
	}

	#endregion

	#region Implementation

	#region JsonIngorod

	[JsonIgnore]
	public string SoundId
	{
		get { return _soundId; }
		set { _soundId = value; }
	}

	[JsonIgnore] 
	public SoundGroup Group
	{
		get {return _group;}
		set {_group = value;}
	}
	
	[JsonIgnore]
	public float Volume
	{
		get { return _volume; }
		set { _volume = value; }
	}

	[JsonIgnore]
	public bool PlayOnAwake
	{
		get { return _playOnAwake; }
		set { _playOnAwake = value; }
	}

	[JsonIgnore]
	public bool Loop
	{
		get { return _loop; }
		set { _loop = value; }
	}

	[JsonIgnore]
	public string ClipResourcesPath
	{
		get { return _clipResourcesPath; }
		set { _clipResourcesPath = value; }
	}
	
	[JsonIgnore]
	public List<LevelId> Scenes
	{
		get { return _scenes; }
		set { _scenes = value; }
	}

	#endregion

	public void SetResourcesPath(string path)
	{
		_clipResourcesPath = path;
	}

	#endregion
}
