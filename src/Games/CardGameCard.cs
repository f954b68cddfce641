/*
 * Base for a clickable card that stores an id and a resting position on the table. Subclasses
 * respond to those changes through the OnInit and OnSetPos hooks.
 */
using UnityEngine;

namespace Games
{
	public abstract class CardGameCard : AbstractButton
	{
		protected int _id;

		protected GameObject _gameObject;

		protected Transform _transform;

		protected Collider _collider;

		protected Vector3 _onTablePos;

		public int Id => _id;

		protected override void Awake()
		{
			base.Awake();
			_gameObject = base.gameObject;
			_transform = base.transform;
			// Caches components once so subclasses don't have to look them up again.
			_collider = GetComponent<Collider>();
		}

		public void Init(int id)
		{
			_id = id;
			OnInit();
		}

		public void SetPos(Vector2 pos)
		{
			// Keeps the card's current local z and replaces only x and y.
			_onTablePos = new Vector3(pos.x, pos.y, base.transform.localPosition.z);
			OnSetPos();
		}

		protected abstract void OnInit();

		protected abstract void OnSetPos();
	}
}
