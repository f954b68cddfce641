/*
 * Plays clips on AudioSources taken from a GenericPool and parented under this object. One-shot
 * sounds go back to the pool through a coroutine once the clip length has passed. While they wait
 * they are tracked in releaseQueue, so StopSound does not release them as well. Looping sources
 * stay out of the pool until StopSound finds them by their clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MusicController : SingletonMonoBehaviour<MusicController> {

	[SerializeField]
	GenericPool<AudioSource> sourcesPool;
	
	/// <summary>
	/// Holds sources whose ReleaseSource coroutine is still pending, so StopSound leaves their
	/// release to that coroutine.
	/// </summary>
	List<AudioSource> releaseQueue = new List<AudioSource>();
	
	protected override void OnAwake () {
		// The pool is built from a template GameObject carrying an AudioSource, and that template
		// is kept as a child of this object.
		GameObject sourceTemplate = new GameObject();
		AudioSource sourceComponent = sourceTemplate.AddComponent<AudioSource>();
		sourcesPool = new GenericPool<AudioSource>(sourceTemplate);
		sourceComponent.transform .parent = transform;
	}
	
	
	public void PlaySound(AudioClip clip) {
		AudioSource source = sourcesPool.GetObjectFromPool();
		source.volume =  1;
		source.clip = clip;
		source.loop = false;
		source.Play();
		// Because loop is off, the source has finished by the time clip.length seconds pass and
		// the coroutine releases it.
		StartCoroutine(ReleaseSource(source, clip.length));
		releaseQueue.Add(source);
		source .transform .parent = transform;
		
	}

	public void PlayLoop(AudioClip clip) {
		AudioSource source = sourcesPool.GetObjectFromPool();
		source.volume =  1;
		source.clip = clip;
		source.loop = true;
		source.Play();
		source .transform .parent = transform ;
	}
	
	public void StopSound(AudioClip clip) {
		// Only the first active source holding this clip is stopped. Its clip is cleared so later
		// lookups by clip skip it.
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => obj.clip == clip); 
		if (source != null) {
			source.Stop ();
			source.clip = null;
			
			if (!releaseQueue.Contains(source))
				sourcesPool.ReleaseObject(source);
		}
		
	}

	public bool IsPlaying (AudioClip clip)
	{
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => obj.clip == clip); 
		// Returns false when no active source holds the clip or when the source holding it has
		// stopped.
		if (source ==null || !source.isPlaying ) return false;
		
		return true;
	}
	
	public void SoftStop(AudioClip  clip , float time ){
		AudioSource  source = sourcesPool.GetAllActiveObjects().Find(obj => obj.clip == clip); 
		if (source != null  ){
			if ( time  > clip .length - source.time){
				time  = clip .length - source.time;
			}
		}
		
	}

	IEnumerator ReleaseSource(AudioSource source, float time) {
		yield return new WaitForSeconds(time);
		releaseQueue.Remove(source);
		sourcesPool.ReleaseObject(source);
	}
	
	void Update () {
		
	}
}
