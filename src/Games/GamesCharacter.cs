/*
 * Serializable scene data for one praise character: its transform, the points it moves to when
 * shown and when hidden, and its praise keys.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Games
{
	[Serializable]
	public class GamesCharacter
	{
		public Transform Transform => _transform;

		public Transform ShowWp => _showWp;

		public Transform HideWp => _hideWp;

		public List<string> Praise => _praise;

		[SerializeField]
		private Transform _transform;

		[SerializeField]
		private Transform _showWp;

		[SerializeField]
		private Transform _hideWp;

		[SerializeField]
		private List<string> _praise = new List<string>();
	}
}
