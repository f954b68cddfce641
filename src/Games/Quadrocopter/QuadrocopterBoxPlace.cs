/*
 * Implements a clickable drop-off slot for the quadrocopter game, with an editor-set id and
 * content type that decide which box belongs there. A click forwards the slot to the game
 * controller, which passes it on to the drone for comparison with the box it carries.
 */
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterBoxPlace : AbstractButton
    {
        [SerializeField] private int _id;
        [SerializeField] private QuadrocopterBoxContentType _contentType;

        public int Id
        {
            get { return _id; }
        }
        public QuadrocopterBoxContentType ContentType
        {
            get { return _contentType; }
        }
        public Transform OutlineWp { get; private set; }

        public void SetOutlineWp(QuadrocopterBox box)
        {
            // The waypoint is created as a child of the box outline at the box's grab point, so
            // once the outline is moved onto this place the drone can fly here and set the box
            // exactly on the outline.
            var outlineWpObj = new GameObject("outlineWp");
            outlineWpObj.transform.SetParent(box.Outline);
            outlineWpObj.transform.position = box.Wp.position;
            OutlineWp = outlineWpObj.transform;
        }

        protected override void ButtonAction()
        {
            SceneController<QuadrocopterGameController>.Instance.CompareBoxPlace(this);
        }
    }
}
