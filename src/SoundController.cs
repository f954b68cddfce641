/*
 * Plays sound effects and loops on pooled AudioSources parented under this object. By default a
 * clip already playing on an active source is not started again, and ignoreIsPlaying overrides
 * this. One-shot sources stay in releaseQueue until a coroutine returns them to the pool after the
 * pitch-adjusted clip length. Looping sources return to the pool only through StopSound. Lookups
 * by clip skip null pool entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundController : SingletonMonoBehaviour<SoundController> {

	[SerializeField]
	GenericPool<AudioSource> sourcesPool;
	
	
	/// <summary>
	/// Holds sources that a ReleaseSource coroutine will return, so StopSound does not release them
	/// a second time.
	/// </summary>
	List<AudioSource> releaseQueue = new List<AudioSource>();
	
	protected override void OnAwake () {
		GameObject sourceTemplate = new GameObject();
		AudioSource sourceComponent = sourceTemplate.AddComponent<AudioSource>();
		sourcesPool = new GenericPool<AudioSource>(sourceTemplate);
		sourceComponent.transform .parent = transform;

	}
	
	
	public void PlaySound(AudioClip clip ,float volume = 1f , float pitch = 1f, bool ignoreIsPlaying = false) {
		// Null clips are ignored here and in PlayLoop, before any pool source is taken.
		if (clip == null) return;
		if (IsPlaying (clip) && !ignoreIsPlaying) return;
		AudioSource source = sourcesPool.GetObjectFromPool();
		source.volume = volume;
		source.clip = clip;
		source.loop = false;
		source.pitch = pitch;
		source.Play();
		// Release waits as long as the clip plays at this pitch: half speed holds it twice as long.
		StartCoroutine(ReleaseSource(source, clip.length / Mathf.Abs(pitch)));
		releaseQueue.Add(source);
		source .transform .parent = transform;
	}

	public void PlayLoop(AudioClip clip, bool ignoreIsPlaying = false ) {
		if (clip == null) return;
		if (IsPlaying (clip) && !ignoreIsPlaying) return;
		AudioSource source = sourcesPool.GetObjectFromPool();
		source.volume =  1;
		source.clip = clip;
		source.loop = true;
		// A pitch left on the pooled source by PlaySound is reset.
		source.pitch = 1;
		source.Play();
		source .transform .parent = transform ;
	}
	
	public void StopSound(AudioClip clip) {
		// Only the first active source with this clip is stopped. Clearing its clip hides it from
		// later lookups by clip.
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => {return (obj != null && obj.clip == clip);}); //throw null ref after stop game
		if (source != null) {
			source.Stop ();
			source.clip = null;
			// Sources still waiting on ReleaseSource are left to that coroutine.
			if (!releaseQueue.Contains(source))
				sourcesPool.ReleaseObject(source);
		}
		
	}
	
	public bool IsPlaying (AudioClip clip) {
		// Null entries are skipped, as in StopSound.
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => obj != null && obj.clip == clip); 
		if (source ==null || !source.isPlaying ) return false;
		return true;
	}
	
	public void SoftStop(AudioClip  clip , float time ){
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => obj != null && obj.clip == clip); 
		if (source != null  ){
			if ( time  > clip .length - source.time){
				time  = clip .length - source.time;
			}
		}
		
	}
	
	/// <summary>
	/// Runs for the delay computed in PlaySound, then releases the source whether or not StopSound
	/// has already stopped it.
	/// </summary>
	IEnumerator ReleaseSource(AudioSource source, float time) {
		yield return new WaitForSeconds(time);
		releaseQueue.Remove(source);
		sourcesPool.ReleaseObject(source);
	}
	
	void Update () {
		
	}
}
