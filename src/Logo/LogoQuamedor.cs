/*
 * Logo overlay that survives scene loads, fades in on request and fades out once the menu map or
 * comic zone scene loads. AutoLoader calls Show and waits for the returned duration before
 * changing scenes. The fade-out then runs in the new scene.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Logo
{
	public class LogoQuamedor : BaseMonoBehaviour
	{
		private const float ShowTime = 0.2f;

		private const float HideTime = 0.5f;

		private const int HideLoopsCount = 5;

		[SerializeField]
		private List<tk2dSprite> _sprites = new List<tk2dSprite>();

		[SerializeField]
		private tk2dTextMesh _label;

		protected override void OnEnable()
		{
			SceneManager.sceneLoaded += OnLevelLoaded;
		}

		protected override void OnDisable()
		{
			SceneManager.sceneLoaded -= OnLevelLoaded;
		}

		protected override void Awake()
		{
			// Kept across scene loads so the fade-out can play after the next level loads.
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}

		public float Show()
		{
			_sprites.ForEach(delegate(tk2dSprite a)
			{
				a.SetAlpha(1f, ShowTime);
			});
			_label.SetAlpha(1f, ShowTime);
			// Returns the fade length so callers can wait on it.
			return ShowTime;
		}

		protected override void OnLevelLoaded(Scene scene, LoadSceneMode loadSceneMode)
		{
			if (scene.name == SingletonMonoBehaviour<LevelChanger>.Instance.LevelChangerDictionary.GetObject(LevelId.MenuMap).LevelName || scene.name == SingletonMonoBehaviour<LevelChanger>.Instance.LevelChangerDictionary.GetObject(LevelId.ComixZone).LevelName)
			{
				// Five yoyo loops of 0.5 seconds each. Because the count is odd, the label ends at
				// alpha 0 after 2.5 seconds.
				_label.SetAlpha(0f, HideTime).SetLoops(HideLoopsCount, LoopType.Yoyo);
				_sprites.ForEach(delegate(tk2dSprite a)
				{
					// The 2.5 second delay lets the sprites start fading just as the label's
					// blinking finishes.
					a.SetAlpha(0f, HideTime).SetDelay(2.5f);
				});
			}
		}
	}
}
