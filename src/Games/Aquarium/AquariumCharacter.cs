/*
 * A hidden character that is found by holding the flashlight on it. Hits fill a focus timer that
 * drains every frame. When the timer reaches the configured focus time, the found sequence plays
 * and the character reports itself to the game controller.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Games.Aquarium
{
	public class AquariumCharacter : BaseMonoBehaviour
	{
		[SerializeField]
		private GameObject shadow;

		private float _focusTimer;

		private float FocusTimer
		{
			get
			{
				return _focusTimer;
			}
			set
			{
				// Clamped to the range 0 to CharacterFocusTime, so draining stops at zero and
				// filling never overshoots the threshold.
				_focusTimer = Mathf.Clamp(value, 0f, SceneController<AquariumGameController>.Instance.Configs.CharacterFocusTime);
			}
		}

		protected override void Update()
		{
			FocusTimer -= Time.deltaTime;
		}

		public void Action()
		{
			// Adding twice the frame time against Update's single drain gives a net fill of one
			// second per lit second. With a focus time of 2, a character needs about 2 seconds
			// under the light.
			FocusTimer += Time.deltaTime * 2f;
			if (FocusTimer >= SceneController<AquariumGameController>.Instance.Configs.CharacterFocusTime)
			{
				// Physics casts skip disabled colliders, so later frames stop calling Action on
				// this character.
				GetComponent<Collider>().enabled = false;
				StartCoroutine(CompleteCharacter());
			}
		}

		private IEnumerator CompleteCharacter()
		{
			if (shadow != null)
			{
				shadow.SetActive(false);
			}
			transform.position = new Vector3(transform.position.x, transform.position.y, -5f);
			// The character comes forward to z -5, grows over 0.3 s, and fades only after that
			// wait. The controller is told right after the fade starts.
			transform.DOScale(new Vector3(1.5f, 1.5f, 1f), 0.3f);
			SoundItemManager.PlaySound("game findfixie fixik_found");
			yield return new WaitForSeconds(0.3f);
			GetComponent<tk2dBaseSprite>().SetAlpha(0f, 0.2f);
			SceneController<AquariumGameController>.Instance.OnCharacterFind(this);
			SceneController<AquariumGameController>.Instance.PlayEffect(transform);
		}
	}
}
