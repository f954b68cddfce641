/*
 * Controller for the game choice menu. It sets this menu as the back target, scrolls to the last
 * chosen game and starts a random background track.
 */
using System.Collections.Generic;
using UnityEngine;
using Games;

namespace MenuChooseGames
{
	public class MenuChooseController : AbstractSceneController<MenuChooseController>
	{
		[SerializeField] private MenuChooseScroll _scroll;

		/// <summary>
		/// Static, so it survives scene changes and the menu reopens at the game chosen last. It is
		/// null on the first visit.
		/// </summary>
		private static GamesData _cachedGame;

		protected override void OnLoadConfiguration()
		{
			GamesBackButton.LevelToBack = LevelId.MenuChooseGames;
			// The scroll starts at index 0 when nothing has been cached yet.
			_scroll.Init(_cachedGame);
		}

		protected override void Start()
		{
			List<string> sounds = new List<string> { "bg_music1", "bg_music2", "bg_music3" };
			SoundItemManager.PlaySound(sounds.GetRandomItem(), "music");
		}

		public void OnLoadLevel(GamesData gamesData)
		{
			_cachedGame = gamesData;
		}
	}
}
