/*
 * Each frame moves the flashlight toward the first touch, or toward the mouse while button 0 is
 * held, and turns flashlightObj toward a look target. It then stretches the beam sprite to reach
 * the watch point and, last, sweeps a sphere from that point, calling Action on every
 * KusachkaCharacter hit. Because the sweep runs last, characters are tested against positions
 * already updated this frame.
 */
using System.Linq;
using UnityEngine;

namespace Games.Kusachka
{
    public class KusachkaNewFlashlight : MonoBehaviour
    {
        [SerializeField]
        private tk2dCamera camera;

        private Vector2 cameraSize;

        [SerializeField]
        private float flashlightDistance = 5f;

        [SerializeField]
        private Transform flashlight;

        [SerializeField]
        private float flashlightSpeed = 10;
        private Vector3 flashlightOldPos;

        [SerializeField]
        private tk2dSprite lightOfFlashLight;

        [SerializeField]
        private Transform flashlightObj;
        [SerializeField]
        private Transform flashLightLookObj;
        [SerializeField]
        private Transform flashligthWatchWp;

        [SerializeField]
        private float flashLightRotationSpeed = 90f;


        public Transform FlashLight
        {
            get
            {
                return flashlight;
            }
        }

        private void Start()
        {
            cameraSize = camera.ScreenExtents.size;
        }

        private void CheckCharacters()
        {
            // Sweeps radius 1 for 1000 units along world +z, returning every collider along the
            // way, not only the nearest. The KusachkaCharacter must sit on the same GameObject as
            // the hit collider, since GetComponent looks only there.
            var hits = Physics.SphereCastAll(flashligthWatchWp.position, 1, Vector3.forward, 1000f).ToList();
            foreach (var hit in hits)
            {
                var character = hit.collider.GetComponent<KusachkaCharacter>();
                if (character != null)
                {
                    character.Action();
                }
            }
        }

        private void Update()
        {
            // The mouse is read only without a touch, as a touch also reports mouse button 0.
            if (Input.touchCount > 0)
            {
                var touchWorldPos = camera.ScreenCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
                // MoveTowards caps each step at flashlightSpeed * deltaTime, about 0.17 units a
                // frame at 10 and 60 fps. Only x and y follow the pointer; z is kept.
                flashlight.position =
                    Vector3.MoveTowards(flashlight.position, new Vector3(touchWorldPos.x, touchWorldPos.y, flashlight.position.z),
                        flashlightSpeed * Time.deltaTime);
            }
            else if (Input.GetMouseButton(0))
            {
                var mouseWorldPos = camera.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
                flashlight.position =
                    Vector3.MoveTowards(flashlight.position, new Vector3(mouseWorldPos.x, mouseWorldPos.y, flashlight.position.z),
                        flashlightSpeed * Time.deltaTime);
            }



            Vector3 vectorToTarget = flashLightLookObj.position - flashlightObj.position;
            vectorToTarget = new Vector3(vectorToTarget.x, vectorToTarget.y, 0);
            // With z dropped, FromToRotation from Vector3.right turns local +x toward the target
            // within the screen plane. RotateTowards then limits the turn to
            // flashLightRotationSpeed degrees a second, 1.5 degrees a frame at 90 and 60 fps.
            Quaternion qRot = Quaternion.FromToRotation(Vector3.right, vectorToTarget);
            flashlightObj.rotation = Quaternion.RotateTowards(flashlightObj.rotation, qRot,
                flashLightRotationSpeed * Time.deltaTime);

            var lightPos = new Vector3(flashligthWatchWp.position.x, flashligthWatchWp.position.y,
                lightOfFlashLight.transform.position.z);

            // When the watch point lies both left of and below the beam sprite, the beam is hidden
            // by a zero x scale.
            if (lightPos.x < lightOfFlashLight.transform.position.x &&
                lightPos.y < lightOfFlashLight.transform.position.y)
            {
                lightOfFlashLight.scale = new Vector3(0, lightOfFlashLight.scale.y, lightOfFlashLight.scale.z);
            }
            else
            {
                // Distance over the sprite's bounds width makes the sprite end exactly at the
                // watch point; for example, 6 over 2 gives scale 3.
                lightOfFlashLight.scale = new Vector3(
                    Vector3.Distance(lightOfFlashLight.transform.position, lightPos) /
                    lightOfFlashLight.CurrentSprite.GetBounds().size.x, lightOfFlashLight.scale.y, lightOfFlashLight.scale.z);
            }

            flashlightOldPos = flashlight.position;


            CheckCharacters();

        }
    }
}
