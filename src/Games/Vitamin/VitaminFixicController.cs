/*
 * A drop target that accepts the vitamin IDs in its list. Each vitamin it eats fills a clipped
 * progress sprite until neededVitamins is reached.
 */
namespace Games.Vitamin
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class VitaminFixicController : AbstractDragAndDropTarget<VitaminIDs>
    {
        [SerializeField]
        private BoxCollider collider;
        [SerializeField]
        private List<VitaminIDs> acceptedVitamins;
        [SerializeField]
        private tk2dClippedSprite progressSprite;
        [SerializeField]
        private float neededVitamins = 5;
        private float eatVitamins = 0;

        private void OnEnable()
        {
            // An empty rect hides the progress sprite on enable; the eaten count is not reset
            // here.
            progressSprite.ClipRect = new Rect();
        }

        public void EatVitamin()
        {
            eatVitamins++;
            // The clip height is eaten over needed. For example, 2 of 5 gives 0.4.
            progressSprite.ClipRect = new Rect(0, 0, 1, Progress);
            if (eatVitamins == neededVitamins)
            {
                // When the target count is reached, the collider is turned off and the completion
                // sound plays; any earlier count gives a praise instead.
                collider.enabled = false;
                SoundItemManager.PlayLocalizedSound("Audio.Games.Vitamin.FixikComplete");
            }
            else
            {
                SceneController<GamesCharactersController>.Instance.ShowPraise();
            }
        }

        public float Progress { get { return eatVitamins / neededVitamins; } }
        public bool Complete { get { return eatVitamins == neededVitamins; } }

        public override bool Compare(VitaminIDs vitaminID)
        {
            return acceptedVitamins.Contains(vitaminID);
        }
    }
}
