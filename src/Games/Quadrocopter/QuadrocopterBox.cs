/*
 * Implements a clickable cargo box for the quadrocopter game, holding references to its grab
 * waypoint, its bottom point, the visual object the drone carries and the outline that marks its
 * destination. A click sends the box to the game controller to be picked up, but only while the
 * drone is not moving, and disables the box's collider until the drone puts it back.
 */
using Games.Quadrocopter;
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterBox : AbstractButton
    {
        [SerializeField] private QuadrocopterBoxContentType _contentType;
        /// <summary>
        /// World point the drone flies to when picking up or returning this box.
        /// </summary>
        [SerializeField] private Transform _wp;
        /// <summary>
        /// The panel uses its local y to lift each box so the boxes line up on the panel.
        /// </summary>
        [SerializeField] private Transform _bottomWp;
        [SerializeField] private Transform _obj;
        /// <summary>
        /// Moved onto the matching box place by QuadrocopterTrain and hidden when the box is
        /// delivered.
        /// </summary>
        [SerializeField] private Transform _outline;
        private Collider _boxCollider;

        /// <summary>
        /// Copied from the matching box place, so QuadrocopterDrone.CompareBoxPlace can match
        /// places to boxes by id.
        /// </summary>
        public int Id { get; private set; }
        public QuadrocopterBoxContentType ContentType
        {
            get { return _contentType; }
        }
        public Transform Wp
        {
            get { return _wp; }
        }
        public Transform BottomWp
        {
            get { return _bottomWp; }
        }
        public Transform Obj
        {
            get { return _obj; }
        }
        public Transform Outline
        {
            get { return _outline; }
        }
        
        protected override void Start()
        {
            // SetColliderState relies on this cache, so it works only after Start has run.
            _boxCollider = GetComponent<Collider>();
        }

        public void SetId(int id)
        {
            Id = id;
        }

        protected override void ButtonAction()
        {
            // Clicks during a flight are ignored and leave the collider enabled.
            if (!SceneController<QuadrocopterDrone>.Instance.IsMove)
            {
                SetColliderState(false);
                SceneController<QuadrocopterGameController>.Instance.PickUpBox(this);
            }
        }

        public void SetColliderState(bool state)
        {
            _boxCollider.enabled = state;
        }
    }
}
