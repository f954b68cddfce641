/*
 * Commode task: cleaning fades its sprite out and tweens its handle back to the origin and zero
 * rotation over UsageTime; deactivating applies that end state at once.
 */
using UnityEngine;
using DG.Tweening;

namespace Games.Cleaning
{
	public class CleaningTaskCommode : CleaningTask
	{
		[SerializeField] private tk2dSprite _sprite = null;
		[SerializeField] private Transform _handle = null;

		public override void Deactivate()
		{
			base.Deactivate();
			this._sprite.SetAlpha(0f, 0f);
			this._handle.localPosition = Vector3.zero;
			this._handle.localRotation = Quaternion.Euler(Vector3.zero);
		}

		protected override void Compared()
		{
			this._handle.DOLocalMove(Vector3.zero, CleaningInstrument.UsageTime);
			this._handle.DORotate(Vector3.zero, CleaningInstrument.UsageTime);
			this._sprite.SetAlpha(0f, CleaningInstrument.UsageTime);
		}
	}
}
