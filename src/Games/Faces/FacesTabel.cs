/*
 * Deals each Faces round. It trims the card set to the table size and picks a target face pair. It
 * then places one target card, the requested copies of its partner face and random fillers, lays
 * them all out, and shows the target face in its own slot. Pool ids from _cardsIds are doubled, so
 * id k picks faces 2k and 2k+1 of _cardsData.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace Games.Faces
{
    public sealed class FacesTabel : CardGameTable<FacesTabel>
    {
        [SerializeField]
        private List<GameObject> _cardsData = new List<GameObject>();

        [SerializeField]
        private Transform _targerFaceParent;

        private GameObject _currentTarget;

        protected override void Start()
        {
            // The card gap is a quarter of the card scale on both axes: 2.1 / 4 = 0.525.
            _cardOffset = new Vector2(FacesCard.DefaultScale.x / 4f, FacesCard.DefaultScale.x / 4f);
            // Table width follows the camera's screen extents; the height is fixed at 11.5.
            _tableScaleUnit = (Vector2)new Vector3(SceneController<FacesGameController>.Instance.GameCamera.ScreenExtents.size.x, 11.5f);
        }

        public int InitGameLevel(FacesLevelConfig level)
        {
            Start(); // the first round is dealt from the controller's Start, which may run before this one
            var targetFaceId = InitCards(level);
            RefreshTableScale(level.TableScale, FacesCard.DefaultScale, 1.5f);
            InitTarget(targetFaceId);
            return targetFaceId;
        }

        int InitCards(FacesLevelConfig level)
        {
            // Surplus cards left from a larger previous table are destroyed at random.
            while (_cards.Count > level.TableScale.x * level.TableScale.y)
            {
                DestroyCard(_cards.GetRandomItem());
            }

            var availableIds = new List<int>(_cardsIds);
            // The do-while always drops at least one id, then keeps dropping until
            // DiffrentQuamedorCount ids remain.
            do
            {
                availableIds.RemoveRandomItem();

            } while (availableIds.Count > level.DiffrentQuamedorCount);

            int cardCounter = 0;

            // The even face 2k becomes the target card, and its partner 2k+1 is used for the
            // copies.
            var targetFixieId = availableIds.RemoveRandomItem() * 2;

            InitCard(targetFixieId, cardCounter++);

            for (int i = 0; i < level.SelfCopiesCount; i++)
                InitCard(targetFixieId + 1, cardCounter++);


            // Example: a 3x3 table with 2 self copies runs i from 4 to 9, giving 6 more cards, 9
            // in total. The fillers never repeat the target's own pair, whose id has left the pool.
            for (int i = level.SelfCopiesCount + 2; i <= Mathf.Max(_cards.Count, level.TableScale.x * level.TableScale.y); i++)
            {
                var otherFixieId = availableIds.GetRandomItem() * 2;
                // Random.Range(0, 2) yields 0 or 1, so a filler shows either face of its pair, and
                // the same pair may come up more than once.
                InitCard(otherFixieId + Random.Range(0, 2), cardCounter++);
            }

            InitCardsPos(level.TableScale, FacesCard.DefaultScale);

            return targetFixieId;
        }

        void InitTarget(int targetId)
        {
            if (_currentTarget != null)
                Destroy(_currentTarget);
            _currentTarget = Instantiate(GetFace(targetId));
            _currentTarget.transform.parent = _targerFaceParent;
            _currentTarget.transform.localPosition = Vector3.zero;
            _currentTarget.transform.localScale = Vector3.one;
        }

        public void HideCards()
        {
            _cards.ForEach(a => (a as FacesCard).HideCard());
        }

        public GameObject GetFace(int id)
        {
            return _cardsData[id];
        }
    }

    

}
