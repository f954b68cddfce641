/*
 * Card in the Faces game that shows one face prefab, picked by its id from the table's face list.
 * The table deals and places it through the base card hooks. HideCard shrinks it away between
 * rounds, and a click is passed to the game controller to be judged.
 */
using UnityEngine;
using DG.Tweening;

namespace Games.Faces
{
	public sealed class FacesCard : CardGameCard
	{
		public static readonly Vector2 DefaultScale = new Vector2(2.1f, 2.1f);

        [SerializeField]
        private Transform _faceParent;

        private GameObject _currentFace;

        protected override void OnInit()
        {
            // A card may be initialised again, so the old face is destroyed before the new one is
            // made and two never stack.
            if (_currentFace != null)
                Destroy(_currentFace);
            _currentFace = Instantiate(SceneController<FacesTabel>.Instance.GetFace(_id));
            _currentFace.transform.parent = _faceParent;
            _currentFace.transform.localPosition = Vector3.zero;
            _currentFace.transform.localScale = Vector3.one;
            _transform.localPosition = Vector3.zero;
        }

        protected override void OnSetPos()
        {
            _collider.enabled = true;
            _transform.localPosition = _onTablePos;
            _transform.DOScale(Vector3.one, .2f);
        }

        public void HideCard()
        {
            // Turning the collider off keeps a shrinking card from being clicked; OnSetPos turns
            // it back on.
            _collider.enabled = false;
            _transform.DOScale(Vector3.zero, .2f);
        }

        protected override void ButtonAction()
        {
            SceneController<FacesGameController>.Instance.CompareAnswer(this);
        }

		public int GetId()
		{
			return _id;
		}
	}
}
