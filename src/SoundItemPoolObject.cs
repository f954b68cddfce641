/*
 * Plays one SoundItem on its AudioSource and returns itself to the manager's pool when done. While
 * playing, it listens to the manager's stop, volume and mute events and filters them by its sound
 * id or tag. Every exit path goes through ReleaseObject, which drops those subscriptions, the
 * pending callback and the end-of-clip coroutine. Volume is the item's volume times the group's
 * on/off state times a 0 to 1 factor that fades tween.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class SoundItemPoolObject : MonoBehaviour
{
	#region Members

	public delegate void PoolReleaseDelegat();

	public string SoundKey { get; private set; }
	public string SoundTag { get; private set; }

	[SerializeField] private AudioSource _audioSource;

	private Action _callback;
	private PoolReleaseDelegat _releaseMethod;

	/// <summary>
	/// _cachedVolume is the item's configured volume; _volumeFactor is the last factor passed to
	/// SetVolume, unclamped, and is where fades start from.
	/// </summary>
	private float _cachedVolume;
	private float _volumeFactor;
	private SoundGroup _cachedSoundGroup;

	#endregion Members

	#region Implementation

	public SoundItemPoolObject SetDelegate(PoolReleaseDelegat callback)
	{
		if (_releaseMethod == null)
		{
			_releaseMethod = callback;
		}

		return this;
	}

	/// <summary>
	/// The callback runs only when a non-looping clip reaches its end; stopping early, looping or a
	/// missing clip never run it.
	/// </summary>
	public SoundItemPoolObject Play(SoundItem soundItem, string tag, Action callback = null)
	{
		SoundItemManager.OnStopSound += StopSound;
		SoundItemManager.OnStopAllSounds += StopAll;
		SoundItemManager.OnChangeSoundGroupState += ChangeSoundGroupState;
		SoundItemManager.OnChangeSoundVolume += ChangeSoundVolume;

		_cachedVolume = soundItem.Volume;
		_cachedSoundGroup = soundItem.Group;
		SoundKey = soundItem.SoundId;
		SoundTag = tag;

		if (soundItem.Clip != null)
		{
			_audioSource.clip = soundItem.Clip;
			_audioSource.loop = soundItem.Loop;
			// Starts at full factor, so volume is the item's volume, or 0 while its group is off.
			SetVolume(1);
			_audioSource.Play();
			if (!soundItem.Loop)
			{
				StartCoroutine(EndSound(soundItem.Clip.length));
			}

			_callback = callback;
		}
		else
		{
			Debug.LogFormat("Start sound with null clip: {0}", soundItem.SoundId);
			ReleaseObject();
		}

		return this;
	}

	public void FreeObj()
	{}
	
	#region Implemetation

	#region Stop

	private void StopAll()
	{
		Stop(0);
	}
	
	/// <summary>
	/// A time of zero or more fades from the current level to silence over that time, then stops
	/// and releases; a negative time stops at once.
	/// </summary>
	private void Stop(float time)
	{
		if (time >= 0)
		{
			// Fades from the current factor; e.g. factor 0.5 and time 2 reach silence after 2
			// seconds.
			float soundVolume = _volumeFactor;
			DOTween.To(()=> soundVolume, (v)=> {SetVolume(v);}, 0, time).SetTarget(this).OnComplete(() =>
			{
				_audioSource.Stop();
				ReleaseObject();
			});
		}
		else
		{
			_audioSource.Stop();
			ReleaseObject();
		}
	}

	private void StopSound(SoundItemManager.SoundKeyType type, string value, float time)
	{
		switch (type)
		{
			case SoundItemManager.SoundKeyType.key:
				if (SoundKey == value)
				{
					Stop(time);
				}
				break;
			case SoundItemManager.SoundKeyType.tag:
				if (SoundTag == value)
				{
					Stop(time);
				}
				break;
		}
	}

	#endregion Stop

	#region Sounds

	/// <summary>
	/// Waits the clip length in scaled time before running the callback and releasing.
	/// </summary>
	private System.Collections.IEnumerator EndSound(float clipLength)
	{
		yield return new WaitForSeconds(clipLength);
		if (_callback != null)
		{
			_callback();
		}

		ReleaseObject();
	}

	#endregion Sounds

	private void ReleaseObject()
	{
		SoundItemManager.OnStopSound -= StopSound;
		SoundItemManager.OnStopAllSounds -= StopAll;
		SoundItemManager.OnChangeSoundGroupState -= ChangeSoundGroupState;
		SoundItemManager.OnChangeSoundVolume -= ChangeSoundVolume;
		
		_callback = null;
		// Stops EndSound so a release already done cannot be followed by the callback and a second
		// release.
		StopAllCoroutines();
		SoundItemManager.ReleaseSound(this);
	}

	/// <summary>
	/// Also ends this sound's fades, so one still running cannot act on the object once it is
	/// back in the pool or playing another sound.
	/// </summary>
	private void OnDisable()
	{
		DOTween.Kill(this);
		SoundItemManager.OnStopSound -= StopSound;
		SoundItemManager.OnStopAllSounds -= StopAll;
		SoundItemManager.OnChangeSoundGroupState -= ChangeSoundGroupState;
		SoundItemManager.OnChangeSoundVolume -= ChangeSoundVolume;
	}

	private void ChangeSoundGroupState(SoundGroup group, bool state)
	{
		if (group == _cachedSoundGroup)
		{
			// The group's saved switch, already set to state, is applied with this sound's factor.
			SetVolume(_volumeFactor);
		}
	}

	/// <summary>
	/// Tweens the factor from its current value to the requested one; e.g. item volume 0.8 and
	/// target 0.5 give 0.4 once done.
	/// </summary>
	public void ChangeSoundVolume(SoundItemManager.SoundKeyType keyType, string key, float volume, float time)
	{
		float vol = _volumeFactor;
		switch (keyType)
		{
			case SoundItemManager.SoundKeyType.key:
				if (key == SoundKey)
				{
					DOTween.To(()=> vol, (v)=> {SetVolume(v);}, volume, time).SetTarget(this);
				}
				break;
			case SoundItemManager.SoundKeyType.tag:
				if (key == SoundTag)
				{
					DOTween.To(()=> vol, (v)=> {SetVolume(v);}, volume, time).SetTarget(this);
				}
				break;
		}
	}

	private void SetVolume(float volume)
	{
		_volumeFactor = volume;
		// The clamp applies only to the output, so a factor of 1.5 plays at the item's full
		// volume.
		_audioSource.volume = _cachedVolume * (SoundItemManager.GetSoundGroupState(_cachedSoundGroup) ? 1 : 0) * Mathf.Clamp01(volume);
	}

	#endregion Implemetation

	#endregion Implementation
}
