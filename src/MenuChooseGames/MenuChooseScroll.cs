/*
 * Horizontal game menu scroll that centers on a chosen game. It locks all buttons while scrolling
 * and unlocks the centered one when scrolling stops. Buttons shrink as they move away from the
 * center.
 */
using System.Linq;
using UnityEngine;
using Games;

namespace MenuChooseGames
{
	public class MenuChooseScroll : SoftClosingScroll
	{
		private const float ChooseRoomPreviewMinScale = 0.8f;

		private const float ChooseRoomPreviewMaxScale = 1f;

		[SerializeField]
		private System.Collections.Generic.List<MenuChooseLevelButton> _buttons = new System.Collections.Generic.List<MenuChooseLevelButton>();

		public void Init(GamesData gamesData)
		{
			// A null argument selects the first button. Otherwise the index of the matching
			// GamesId is used, which is -1 when there's no match.
			int buttonIndex = ((gamesData != null) ? _buttons.FindIndex((MenuChooseLevelButton a) => a.GamesId == gamesData.GamesId) : 0);
			MoveToPos(buttonIndex);
			UpdateScrollPages(buttonIndex);
		}

		protected override void OnStartScroll()
		{
			_buttons.ForEach(delegate(MenuChooseLevelButton a)
			{
				a.SetAvailability(false);
			});
		}

		protected override void OnEndScroll()
		{
			// A button counts as centered when its world x is within 0.1 of 0.
			_buttons.FirstOrDefault((MenuChooseLevelButton a) => Mathf.Abs(a.transform.position.x) < 0.1f).SetAvailability(true);
			UpdateScrollPages(_buttons.FindIndex((MenuChooseLevelButton a) => Mathf.Abs(a.transform.position.x) < 0.1f));
		}

		protected override void OnUpdate()
		{
			foreach (MenuChooseLevelButton button in _buttons)
			{
				// Scale drops by 0.025 per unit from center: x = 4 gives 0.9, and any x of 8 or
				// more is clamped to 0.8.
				float scale = Mathf.Clamp(-0.025f * Mathf.Abs(button.transform.position.x) + 1f, ChooseRoomPreviewMinScale, ChooseRoomPreviewMaxScale);
				button.transform.localScale = new Vector3(scale, scale, button.transform.localScale.z);
			}
		}
	}
}
