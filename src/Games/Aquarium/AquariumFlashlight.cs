/*
 * On each frame in play state, this component moves a light mask toward the first touch and feeds
 * every character under the mask's cast point into its focus timer. It also turns the flashlight
 * toward a watch point.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Games.Aquarium
{
	public class AquariumFlashlight : BaseMonoBehaviour
	{
		[SerializeField]
		private Camera _camera;

		[SerializeField]
		private Collider _aquariumCollider;

		[SerializeField]
		private Transform _maskRoot;

		[SerializeField]
		private Transform _maskCastPoint;

		[SerializeField]
		private Transform _flashligth;

		[SerializeField]
		private Transform _flashligthWatchWp;

		private Action InputMethod
		{
			get
			{
				return MobileInput;
			}
		}

		protected override void Update()
		{
			if (SceneController<AquariumGameController>.Instance.GameState == GameStates.play)
			{
				InputMethod();
				CheckCharacters();
				RotateFlashlight();
			}
		}

		private void EditorInput()
		{
			if (Input.GetMouseButton(0))
			{
				MoveMask(_camera.ScreenToWorldPoint(Input.mousePosition));
			}
		}

		private void MobileInput()
		{
			if (Input.touchCount > 0)
			{
				MoveMask(_camera.ScreenToWorldPoint(Input.GetTouch(0).position));
			}
		}

		private void MoveMask(Vector3 pos)
		{
			// The mask moves only when a ray from the touch point along +Z hits the aquarium
			// collider, so touches outside the tank do nothing. The mask then steps toward the
			// point by at most FlashligthSpeed times the frame time and keeps its own z.
			if (Physics.RaycastAll(pos, Vector3.forward, 1000f).ToList().Any((RaycastHit a) => a.collider == _aquariumCollider))
			{
				_maskRoot.position = Vector3.MoveTowards(_maskRoot.position, new Vector3(pos.x, pos.y, _maskRoot.position.z), SceneController<AquariumGameController>.Instance.Configs.FlashligthSpeed * Time.deltaTime);
			}
		}

		private void CheckCharacters()
		{
			// A sphere of radius 1 is swept 1000 units along +Z from the cast point. Each
			// character collider it crosses gets one Action call this frame.
			foreach (RaycastHit hit in Physics.SphereCastAll(_maskCastPoint.position, 1f, Vector3.forward, 1000f).ToList())
			{
				AquariumCharacter character = hit.collider.GetComponent<AquariumCharacter>();
				if (character != null)
				{
					character.Action();
				}
			}
		}

		private void RotateFlashlight()
		{
			_flashligth.LookAt(_flashligthWatchWp.position);
		}
	}
}
