/*
 * Base for tutorial scenes: at start it shows the shadow and mask and lets the subclass set up
 * steps, or destroys itself if the tutorial is already complete. Highlighting sets the shadow to
 * 0.7 alpha and shrinks the mask onto a waypoint; hiding clears the alpha only.
 */
using DG.Tweening;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// One tutorial step, chosen while the current phase lies between StartPhase and EndPhase
    /// inclusive.
    /// </summary>
    [System.Serializable]
    public class TutorialStepData
    {
        public TutorialPhase StartPhase;
        public TutorialPhase EndPhase;
        public AbstractButton GuiElement;
        public Transform Waypoint;
        public float Radius;
    }

    public abstract class TutorialAbstractSceneManager : SceneController<TutorialAbstractSceneManager>
    {
        [SerializeField] protected tk2dSprite _shadow;
        [SerializeField] protected Transform _mask;

        protected abstract void InitTutorial();

        protected override void Start()
        {
            if (!SingletonMonoBehaviour<TutorialController>.Instance.IsTutorialComplete)
            {
                _shadow.gameObject.SetActive(true);
                _mask.gameObject.SetActive(true);
                InitTutorial();
            }
            else
            {
                Destroy (gameObject);
            }
        }

        public void ShowShadowMask(Transform wp, float radius)
        {
            _shadow.SetAlpha(0.7f, 0);
            _mask.position = new Vector3(wp.position.x, wp.position.y, _mask.position.z);
            // The mask restarts at X and Z scale 55 each time, keeping its Y, then shrinks to
            // radius over half a second.
            _mask.localScale = new Vector3(55, _mask.localScale.y, 55);
            _mask.DOScale(new Vector3(radius, _mask.localScale.y, radius), 0.5f);
        }

        public void HideShadowMask()
        {
            _shadow.SetAlpha(0, 0);
        }
    }
}
