/*
 * Polls touch input every frame while the player is active, and turns each new first touch into a
 * jump on the physics body.
 */
using System;
using UnityEngine;

namespace Games.Flappy
{
    public sealed class FlappyPlayerMovement : BaseMonoBehaviour
    {
        /// <summary>
        /// The input poller used by Update. It resolves to the touch handler.
        /// </summary>
        private Action InputMethod => MobileInput;
        
        protected override void Update()
        {
            if (SceneController<FlappyPlayerController>.Instance.IsActive)
            {
                InputMethod.Invoke();
            }
        }

        private void EditorInput()
        {
            // GetKeyDown is true only in the frame the key goes down, so holding the key gives a
            // single jump.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                SceneController<FlappyPlayerController>.Instance.PhysicBody.Jump();
            }
        }

        private void MobileInput()
        {
            if (Input.touchCount > 0)
            {
                // Only the Began phase counts, so a held touch gives one jump rather than one jump
                // per frame.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    SceneController<FlappyPlayerController>.Instance.PhysicBody.Jump();
                }
            }
        }
    }
}
