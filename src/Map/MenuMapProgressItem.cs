/*
 * Map decoration for one progress milestone, chosen by _id, whose sprites become visible once that
 * milestone's reward is received. If it was already received, Start shows them at once. Otherwise
 * a value update from the milestone data fades them in 1.5 s later. For the first-game-finished
 * milestone, push notification setup follows 0.5 s after the fade starts.
 */
namespace Map
{
    using System.Collections.Generic;
    using Com.Services.PushNotifications;
    using Games;
    using UnityEngine;

    public class MenuMapProgressItem : BaseMonoBehaviour
    {
        #region Components

        [SerializeField] private List<tk2dSprite> _sprites = new List<tk2dSprite>();

        #endregion

        #region Properties

        [SerializeField] private GameProgressId _id;
        /// <summary>
        /// The lookup is cached after the first non-null result; a missing milestone yields null
        /// and is searched for again on each access.
        /// </summary>
        private GameProgressData Data
        {
            get
            {
                if (_data == null)
                {
                    _data = SingletonMonoBehaviour<GamesDataController>.Instance.GameProgress.Find(a => a.GameProgressId == _id);
                }
                return _data;
            }
        }

        #endregion

        private GameProgressData _data;

        #region Unity methods

        protected override void OnEnable()
        {
            if (Data != null)
            {
                Data.OnValuesUpdate += Refresh;
            }
        }

        protected override void OnDisable()
        {
            if (Data != null)
            {
                Data.OnValuesUpdate -= Refresh;
            }
        }

        protected override void Start()
        {
            if (Data != null && Data.IsReceived)
            {
                // A zero duration shows the sprites instantly for milestones received before this
                // scene opened.
                _sprites.ForEach(a => a.SetAlpha(1.0f, 0.0f));
            }
        }

        #endregion

        private void Refresh()
        {
            if (Data != null && Data.IsReceived)
            {
                // Invoke finds ShowSprites by name, so renaming that method breaks the delayed
                // fade without a compile error.
                Invoke("ShowSprites", 1.5f);
            }
        }

        private void ShowSprites()
        {
            _sprites.ForEach(a => a.SetAlpha(1.0f, 0.5f));

            // RegisterPushes runs once the 0.5 s fade has had time to finish.
            Invoke("RegisterPushes", 0.5f);
        }

        private void RegisterPushes()
        {
            // Register for push notifications (very first progress)
            if (_id == GameProgressId.GameFinishFirst)
            {
                SingletonMonoBehaviour<PushController>.Instance.Create();
            }
        }
    }
}
