/*
 * Slides a random character in from its hide point and plays a praise sound chosen from a
 * localized key. It then slides the character back out. _isShowed blocks overlapping runs until
 * the hide tween completes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using SmartLocalization;

namespace Games
{
	public class GamesCharactersController : SceneController<GamesCharactersController>
	{
		[SerializeField]
		private List<GamesCharacter> _characters = new List<GamesCharacter>();

		private GamesCharacter _currentCharacter;

		private bool _isShowed;

		protected override void OnAwake()
		{
			// Every character starts parked at its hide point.
			_characters.ForEach(delegate(GamesCharacter a)
			{
				a.Transform.position = a.HideWp.position;
			});
		}

		public void ShowPraise()
		{
			// Praise appears only for the "ru" culture and only when no character is currently
			// shown.
			if (_isShowed || LanguageManager.Instance.CurrentlyLoadedCulture.languageCode != "ru")
			{
				return;
			}
			_isShowed = true;
			_currentCharacter = _characters.GetRandomItem();
			_currentCharacter.Transform.DOMove(_currentCharacter.ShowWp.position, 1f).OnComplete(delegate
			{
				// The sound name is the localized text of a random praise key. HideCharacter is
				// passed as the sound's callback.
				SoundItemManager.PlaySound(LanguageManager.Instance.GetTextValue(_currentCharacter.Praise.GetRandomItem()), "Character", HideCharacter);
			});
		}

		private void HideCharacter()
		{
			_currentCharacter.Transform.DOMove(_currentCharacter.HideWp.position, 1f).SetDelay(0.5f).OnComplete(delegate
			{
				// The flag clears only after the return tween, so ShowPraise stays blocked until
				// the character is hidden.
				_isShowed = false;
			});
		}
	}
}
