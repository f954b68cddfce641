/*
 * Deals the memory cards for a round: two cards per randomly drawn id, laid out and scaled through
 * InitCardsPos and RefreshTableScale from CardGameTable, returning that base's card list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Memory
{
    public sealed class MemoryTable : CardGameTable<MemoryTable>
    {
        protected override void Start()
        {
            // Both card gaps are a quarter of the card width, 3.4 / 4 = 0.85; the table area is
            // the camera's screen extents less 5 in height.
            _cardOffset = new Vector2(MemoryCard.DefaultScale.x / 4, MemoryCard.DefaultScale.x / 4);
            _tableScaleUnit = SceneController<MemoryGameController>.Instance.GameCamera.ScreenExtents.size - new Vector2(0, 5);
        }

        public List<CardGameCard> InitGameLevel(CardGameLevelConfig level)
        {
            Start(); // the first round is dealt from the controller's Start, which may run before this one
            InitCards(level.TableScale);
            RefreshTableScale(level.TableScale, MemoryCard.DefaultScale, 1f);
            return _cards;
        }

        private void InitCards(Vector2 tableScale)
        {
            // Ids are removed from a copy of _cardsIds, so each drawn id goes on two cards and the
            // base list is kept intact.
            var randomIds = new List<int>(_cardsIds);
            var counter = 0;
            // The pair count is columns × rows / 2: a 4 × 3 table gives 6 ids and 12 cards with
            // indices 0 to 11. An odd product such as 3 × 3 stops at 4 pairs, which is 8 cards.
            for (var i = 1; i <= tableScale.x * tableScale.y / 2; i++)
            {
                var id = randomIds.RemoveRandomItem();
                for (var j = 1; j <= 2; j++)
                {
                    InitCard(id, counter++);
                }
            }
            InitCardsPos(tableScale, MemoryCard.DefaultScale);
        }



    }
}
