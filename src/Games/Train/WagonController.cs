/*
 * Places and tilts one wagon each time WagonMove is called. A trailing wagon snaps to its contact
 * point, and every wagon turns to match the ground a raycast finds under its left wheel. A wagon
 * with a scepka also turns and stretches that sprite between the scepka and its look point.
 */
namespace Games.Train
{
    using UnityEngine;

    public class WagonController : MonoBehaviour
    {
        [SerializeField]
        private Transform rightWheel;
        [SerializeField]
        private Transform leftWheel;
        [SerializeField]
        private Transform contactPoint;
        [SerializeField]
        private Transform scepka;
        [SerializeField]
        private Transform scepkaLookPoint;
        [SerializeField]
        private tk2dSprite scepkaSprite;
        private bool isHeadWagon;
        private bool hasScepka;

        private void OnEnable()
        {
            // A wagon with no contact point is the head wagon, and it keeps its own position.
            isHeadWagon = contactPoint == null;
            hasScepka = scepka!=null;
            if (hasScepka)
            {
                // Matching the look point's z to the scepka keeps the later direction and length
                // in the x/y plane.
                scepkaLookPoint.position = new Vector3(scepkaLookPoint.position.x, scepkaLookPoint.position.y, scepka.position.z);
            }
        }

        public void WagonMove()
        {
            if (!isHeadWagon)
            {
                transform.position = contactPoint.position;
            }
            RaycastHit hit;
            // Casts 3 units downward from one unit above the left wheel. If nothing is hit, the
            // collider stays null and the rotation is left unchanged.
            Physics.Raycast(leftWheel.position + transform.up, -transform.up, out hit,3f);
            if (hit.collider != null)
            {
                Vector3 point = new Vector3(hit.point.x, hit.point.y, transform.position.z);
                // Vector3.Angle is unsigned (0 to 180), so the right wheel's height picks the
                // sign. For example, an angle of 170 gives -10 degrees when the hit is above the
                // right wheel, and 10 degrees otherwise.
                float angle = Vector3.Angle(Vector3.right, point - transform.position);
                if (point.y > rightWheel.position.y)
                {
                    transform.rotation = Quaternion.Euler(0, 0, angle - 180);
                }
                else
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180 - angle);
                }
            }
            if (hasScepka)
            {
                Quaternion lookQuaternion = Quaternion.FromToRotation(Vector3.right, scepkaLookPoint.position - scepka.position);
                float scepkaLength = Vector3.Distance(scepkaLookPoint.position, scepka.position);
                scepka.rotation = lookQuaternion;
                // The width is ten times the distance. The sprite is moved half the distance along
                // the scepka's x axis, which now points at the look point, so it is centred
                // between the two.
                scepkaSprite.scale = new Vector2(scepkaLength*10,1);
                scepkaSprite.transform.localPosition = new Vector3(scepkaLength/2, 0, 0);
            }
        }
    }
}
