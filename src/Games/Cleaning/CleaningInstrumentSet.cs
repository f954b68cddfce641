/*
 * Shows cleaning tools one at a time in inspector order. Each call to NextInstrument slides the
 * current tool to the hide position, waits for that half-second move, then slides the next queued
 * tool to the show position. When the queue is empty it asks the game controller to check for game
 * over and deactivates itself. Awake builds the queue and shows the first tool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace Games.Cleaning
{
	public class CleaningInstrumentSet : BaseMonoBehaviour 
	{
		[SerializeField] private List<CleaningInstrument> _instruments = new List<CleaningInstrument>();
		[SerializeField] private Vector3 _showPos;
		[SerializeField] private Vector3 _hidePos;

		private Queue<CleaningInstrument> _instrumentsQueue = new Queue<CleaningInstrument>();
		private CleaningInstrument _currentInstrument;

		protected override void Awake()
		{
			// Copying into a queue leaves the inspector list unchanged while tools are taken front
			// to back.
			this._instrumentsQueue = new Queue<CleaningInstrument>(this._instruments);
			this.NextInstrument();
		}

		public void NextInstrument()
		{
			this.StartCoroutine(this.NextInstrumentCoroutine());
		}

		private IEnumerator NextInstrumentCoroutine()
		{
			if(this._currentInstrument != null)
			{
				this._currentInstrument.RootTransform.DOLocalMove(this._hidePos, 0.5f);
				// Waiting out the 0.5 s tween keeps the outgoing and incoming tools from moving at
				// the same time.
				yield return new WaitForSeconds(0.5f);
			}
			if(this._instrumentsQueue.Count > 0)
			{
				this._currentInstrument = this._instrumentsQueue.Dequeue();
				this._currentInstrument.RootTransform.DOLocalMove(this._showPos, 0.5f);
			}
			else
			{
				// CheckGameOver ends the game only if every task list is empty, so running out of
				// tools with tasks left does not end it.
				SceneController<CleaningGameController>.Instance.CheckGameOver();
				this.gameObject.SetActive(false);
			}
		}
	}
}
