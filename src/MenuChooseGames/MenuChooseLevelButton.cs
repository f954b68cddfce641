/*
 * Menu button bound to one game id that loads that game's data on Start and reports itself to the
 * menu controller when its level loads.
 */
using UnityEngine;
using Games;

namespace MenuChooseGames
{
	public class MenuChooseLevelButton : MenuLevelButton
	{
		[SerializeField] private GamesId _gamesId;

		public GamesId GamesId => _gamesId;

		protected override void Start()
		{
			Init(SingletonMonoBehaviour<GamesDataController>.Instance.GetGameData(GamesId));
		}

		protected override void OnLoadGameLevel()
		{
			// Caches the chosen game so the menu can scroll back to it later.
			SceneController<MenuChooseController>.Instance.OnLoadLevel(GamesData);
		}
	}
}
