/*
 * Electric task: cleaning drives its particle emission rate through a tween that ends at zero over
 * UsageTime, and deactivating stops the particles outright.
 */
using UnityEngine;
using DG.Tweening;

namespace Games.Cleaning
{
	public class CleaningTaskElectric : CleaningTask
	{
		[SerializeField] private ParticleSystem _particles = null;
		private ParticleSystem.EmissionModule _emissionModule;

		protected override void Awake()
		{
			// The emission module is cached once; writing its rate changes the particle system it
			// came from.
			this._emissionModule = this._particles.emission;
		}
		
		public override void Deactivate()
		{
			base.Deactivate();
			this._particles.Stop();
		}

		protected override void Compared()
		{
			float tweenedValue = 0f;
			DOTween.To(() => tweenedValue, (value) => {
				tweenedValue = value;
				this._emissionModule.rate = tweenedValue;
			}, 0, CleaningInstrument.UsageTime);
		}
	}
}
