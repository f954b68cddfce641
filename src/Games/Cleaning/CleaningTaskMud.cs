/*
 * Mud task: cleaning fades its sprite out over UsageTime, and deactivating hides it at once.
 */
using UnityEngine;

namespace Games.Cleaning
{
	public sealed class CleaningTaskMud : CleaningTask 
	{
		[SerializeField] private tk2dSprite _sprite = null;
		
		public override void Deactivate()
		{
			base.Deactivate();
			this._sprite.SetAlpha(0f, 0f);
		}

		protected override void Compared()
		{
			this._sprite.SetAlpha(0f, CleaningInstrument.UsageTime);
		}
	}
}
