/*
 * Drives one hidden character. Setup seats it at a place and starts it eating, the flashlight
 * calls Action while lit, and Update drains a focus timer the whole time. When the timer reaches
 * the configured CharacterFocusTime, the collider is disabled and a coroutine plays the exit, then
 * reports the character through OnCharacterFind. Run instead sends it off from the run waypoint.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Games.Kusachka
{
    public class KusachkaCharacter : BaseMonoBehaviour
    {
        /// <summary>
        /// These trigger names must match the trigger parameters in the animator controller
        /// assigned to _animator.
        /// </summary>
        private const string StartEatAnimation = "EatStart";
        private const string StopEatAnimation = "EatStop";
        private const string RunAnimation = "Run";

        [SerializeField]
        private BoxCollider collider;
        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private ParticleSystem _puff;
        [SerializeField]
        private ParticleSystem _eatParticles;
        [SerializeField]
        private GameObject _switchObj;
        [SerializeField]
        private List<tk2dSprite> _shadows = new List<tk2dSprite>();
        [SerializeField]
        private Transform _runWP;

        private float _focusTimer;

        /// <summary>
        /// The setter clamps into 0..CharacterFocusTime, so the per-frame decrement never goes
        /// negative and extra light never builds a surplus past the target.
        /// </summary>
        private float FocusTimer
        {
            get
            {
                return _focusTimer;
            }
            set
            {
                _focusTimer = Mathf.Clamp(value, 0, SceneController<KusachkaGameController>.Instance.Configs.CharacterFocusTime);
            }
        }

        protected override void Update()
        {
            FocusTimer -= Time.deltaTime;
        }

        /// <summary>
        /// While lit, the net gain is one deltaTime per frame, because Update takes one back. With
        /// CharacterFocusTime 2, a character completes after about 2 seconds of steady light, and
        /// any gap drains the timer at the same rate.
        /// </summary>
        public void Action()
        {
            FocusTimer += Time.deltaTime * 2;
            if (FocusTimer >= SceneController<KusachkaGameController>.Instance.Configs.CharacterFocusTime)
            {
                // Disabling the collider before the coroutine starts keeps later sphere casts from
                // calling Action again and starting a second sequence.
                collider.enabled = false;
                StartCoroutine(CompleteCharacter());
            }
        }

        public void Setup(Transform place)
        {
            SoundItemManager.PlaySound("game kusaka dog_eat");

            _switchObj.SetActive(true);
            transform.parent = place;
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
            _animator.SetTrigger(StartEatAnimation);
            _eatParticles.Play();
            _focusTimer = 0;
            collider.enabled = true;
            _shadows.ForEach(a => a.SetAlpha(1));
        }

        private IEnumerator CompleteCharacter()
        {
            SoundItemManager.StopSound(SoundItemManager.SoundKeyType.key, "game kusaka dog_eat");
            SoundItemManager.PlaySound("game kusaka dog_run");

            _eatParticles.Stop();
            _animator.SetTrigger(StopEatAnimation);
            yield return new WaitForSeconds(1.2f);
            // After Setup's unit scale the target is local x -2. The puff fires halfway through
            // this 0.2 s move, and the whole sequence takes about 1.5 s before OnCharacterFind.
            transform.DOLocalMoveX(-2 * transform.localScale.x, 0.2f);
            yield return new WaitForSeconds(0.1f);
            _puff.Play();
            yield return new WaitForSeconds(0.1f);
            _switchObj.SetActive(false);
            _shadows.ForEach(a => a.SetAlpha(0));

            yield return new WaitForSeconds(0.1f);
            gameObject.SetActive(true);

            SceneController<KusachkaGameController>.Instance.OnCharacterFind(this);
        }

        public float Run()
        {
            SoundItemManager.PlaySound("game kusaka dog_run_and_barks");
            Invoke(nameof(StopBarkSound),3);

            _puff.gameObject.SetActive(false);
            // Kills tweens still running on this transform, such as the exit move, so they cannot
            // fight the new parent and position.
            transform.DOKill();
            _switchObj.SetActive(true);
            transform.parent = _runWP;
            transform.localScale = Vector3.one;
            transform.localPosition = Vector3.zero;
            _animator.SetTrigger(RunAnimation);
            _animator.speed = 3;
            transform.DOLocalMoveX(-40, 5);
            return 3;
        }

        private void StopBarkSound()
        {
            SoundItemManager.StopSound(SoundItemManager.SoundKeyType.key, "game kusaka dog_run_and_barks");
        }
    }
}
