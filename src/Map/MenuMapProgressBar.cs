/*
 * Progress bar button on the map that shows how far the win count has moved from the last reached
 * milestone toward the next one. A tap opens the requirement popup for that next milestone. The
 * bar hides itself when no milestone requirement exceeds the win count.
 */
namespace Map
{
    using System.Linq;
    using Games;
    using UnityEngine;

    public class MenuMapProgressBar : AbstractButton
    {
        [SerializeField] private tk2dUIProgressBar _progressBar;

        private GameProgressData _progress;
        private GameProgressData _progressPrev;

        protected override void Start()
        {
            _progress = SingletonMonoBehaviour<GamesDataController>.Instance.GameProgress.FirstOrDefault(a => a.Requirement > SingletonMonoBehaviour<GamesDataController>.Instance.WinGamesCount);
            _progressPrev = SingletonMonoBehaviour<GamesDataController>.Instance.GameProgress.LastOrDefault(a => a.Requirement <= SingletonMonoBehaviour<GamesDataController>.Instance.WinGamesCount);

            if (_progress == null)
            {
                gameObject.SetActive(false);
                return;
            }


            var progressPrevRequirement = _progressPrev == null ? 0 : _progressPrev.Requirement;
            // Example: previous requirement 5, next 10 and 7 wins give (7 − 5) / (10 − 5) = 0.4;
            // with no milestone reached yet the base is 0.
            _progressBar.Value = (SingletonMonoBehaviour<GamesDataController>.Instance.WinGamesCount - progressPrevRequirement) / (float)(_progress.Requirement - progressPrevRequirement);
        }

        protected override void ButtonAction()
        {
            PopupProgress.ProgressData = _progress;
            SingletonMonoBehaviour<PopupManager>.Instance.ShowPopup(PopupId.ProgressRequirement);
        }
    }
}
