/*
 * Moves a reward item between the shown and hidden waypoints of MemoryGameController, with its
 * smoke particles on only while it is shown.
 */
using DG.Tweening;
using UnityEngine;

namespace Games.Memory
{
    public class MemoryItem : BaseMonoBehaviour
    {
        [SerializeField]
        private ParticleSystem _smoke;

        public void Show()
        {
            // The smoke starts only once the 0.5 s move has finished.
            transform.DOMove(SceneController<MemoryGameController>.Instance.ShowedItemWp.position, 0.5f).OnComplete(() => SetEmissionState(true));
        }

        public void Hide()
        {
            // The smoke stops at once, while the move away waits 1.5 s and then takes 0.5 s.
            SetEmissionState(false);
            transform.DOMove(SceneController<MemoryGameController>.Instance.HiddenItemWp.position, 0.5f).SetDelay(1.5f);
        }

        private void SetEmissionState(bool state)
        {
            var emission = _smoke.emission;
            emission.enabled = state;
        }

    }
}
