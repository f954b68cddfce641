/*
 * Broken-item task: cleaning fades its sprite in to full opacity over UsageTime, and deactivating
 * makes it fully visible at once.
 */
using UnityEngine;

namespace Games.Cleaning
{
	public sealed class CleaningTaskBrokens : CleaningTask 
	{
		[SerializeField] private tk2dSprite _sprite = null;

		public override void Deactivate()
		{
			base.Deactivate();
			this._sprite.SetAlpha(1f, 0f);
		}

		protected override void Compared()
		{
			this._sprite.SetAlpha(1f, CleaningInstrument.UsageTime);
		}
	}
}
