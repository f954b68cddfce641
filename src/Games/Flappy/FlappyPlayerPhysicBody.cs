/*
 * Moves and tilts the player with a Rigidbody. It reports collisions and coin pickups to
 * FlappyPlayerController, but only while the game is in play. Jump replaces the current vertical
 * motion with a fixed impulse. FixedUpdate tilts the sprite to match the vertical speed.
 */
using UnityEngine;

namespace Games.Flappy
{
    public sealed class FlappyPlayerPhysicBody : BaseMonoBehaviour
    {
        private Transform _instanceTransform;
        private Rigidbody _rigidbody;

        protected override void Awake()
        {
            _instanceTransform = transform;
            _rigidbody = GetComponent<Rigidbody>();
        }
        
        protected override void Start()
        {
            // This runs in Start rather than Awake, so the rigidbody is already cached when the
            // configured mass is applied.
            _rigidbody.mass = SceneController<FlappyGameController>.Instance.Configs.PlayerConfig.Mass;
        }

        public void SetState(bool state)
        {
            _rigidbody.isKinematic = !state;
        }

        protected override void FixedUpdate()
        {
            // The tilt is the vertical speed times 2, clamped to the configured range. For
            // example, a speed of 6 gives 12, and a speed of -30 gives -60, which is held at
            // TiltAngleMin if that is higher. Only Z changes; the X and Y angles are kept.
            float tilt = Mathf.Clamp(_rigidbody.velocity.y * 2f, SceneController<FlappyGameController>.Instance.Configs.PlayerConfig.TiltAngleMin, SceneController<FlappyGameController>.Instance.Configs.PlayerConfig.TiltAngleMax);
            _instanceTransform.localRotation = Quaternion.Euler(new Vector3(_instanceTransform.localRotation.eulerAngles.x, _instanceTransform.localRotation.eulerAngles.y, tilt));
        }

        protected override void OnCollisionEnter(Collision collision)
        {
            if (SceneController<FlappyGameController>.Instance.GameState == GameStates.play)
            {
                // Only the first contact point is passed on; it becomes the spot where the death
                // effect plays.
                SceneController<FlappyPlayerController>.Instance.PlayerCollision(collision.collider.tag, collision.contacts[0].point);
            }
        }

        protected override void OnTriggerEnter(Collider collider)
        {
            if (SceneController<FlappyGameController>.Instance.GameState == GameStates.play)
            {
                if (collider.tag == "MINIGAME_BONUS")
                {
                    SceneController<FlappyPlayerController>.Instance.PlayerCollision(collider.tag, collider.transform.position);
                    // Hiding the coin stops a second trigger from paying out again. It is shown
                    // again only when its obstacle is reused.
                    collider.gameObject.SetActive(false);
                }
            }
        }
        
        public void Jump()
        {
            // Zeroing the velocity first makes every jump the same height, however fast the player
            // was falling. The impulse changes velocity by JumpForce divided by mass.
            _rigidbody.velocity = Vector3.zero;
            _rigidbody.AddForce(Vector3.up * SceneController<FlappyGameController>.Instance.Configs.PlayerConfig.JumpForce, ForceMode.Impulse);
        }
        
    }
}
