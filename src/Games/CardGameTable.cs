/*
 * Base scene controller for card tables: it creates or reuses card objects, shuffles them into a
 * centered grid and scales the table to fit a target size. InitCard fills _cards, InitCardsPos
 * then places them, and RefreshTableScale resizes the table.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games
{
	public abstract class CardGameTable<T> : SceneController<T> where T : BaseMonoBehaviour
	{
		[SerializeField] protected List<int> _cardsIds = new List<int>();

		[SerializeField] protected GameObject _cardPrefab;

		protected List<CardGameCard> _cards = new List<CardGameCard>();

		protected Vector2 _cardOffset;

		protected Vector2 _tableScaleUnit;

		/// <summary>
		/// Reuses the card at cardCounter when one exists, so tables can be refilled without being
		/// rebuilt. A new card is instantiated only when the counter reaches the list's end.
		/// </summary>
		protected void InitCard(int id, int cardCounter)
		{
			if (_cards.Count <= cardCounter)
			{
				GameObject cardObject = Object.Instantiate(_cardPrefab);
				cardObject.transform.parent = base.transform;
				cardObject.transform.localPosition = Vector3.one;
				_cards.Add(cardObject.GetComponent<CardGameCard>());
			}
			_cards[cardCounter].Init(id);
		}

		protected void DestroyCard(CardGameCard card)
		{
			_cards.Remove(card);
			Object.Destroy(card.gameObject);
		}

		protected void InitCardsPos(Vector2 tableScale, Vector2 cardScale)
		{
			// Each card is drawn at random from a copy of the list, which shuffles the layout. The
			// list needs at least x*y cards to fill the grid.
			List<CardGameCard> unplacedCards = new List<CardGameCard>(_cards);
			for (int i = 0; i < tableScale.y; i++)
			{
				float posY = GetPositionForCard(i, cardScale.y, (int)tableScale.y, _cardOffset.y);
				for (int j = 0; j < tableScale.x; j++)
				{
					float posX = GetPositionForCard(j, cardScale.x, (int)tableScale.x, _cardOffset.x);
					unplacedCards.RemoveRandomItem().SetPos(new Vector2(posX, posY));
				}
			}
		}

		private float GetPositionForCard(int idx, float cardScale, int count, float offset)
		{
			// Example: cardScale 2, count 3, offset 1 gives rowSize 8. The positions are -3, 0 and
			// 3, so the row is centered on 0.
			float rowSize = cardScale * count + offset * (count - 1);
			return idx * (cardScale + offset) + cardScale / 2f - rowSize / 2f;
		}

		protected void RefreshTableScale(Vector2 tableScale, Vector2 cardScale, float maxTableScale)
		{
			// The denominator also counts an offset on both outer edges (count + 1). The ratio
			// fits the grid into _tableScaleUnit.
			float scaleX = Mathf.Clamp(_tableScaleUnit.x / (tableScale.x * cardScale.x + (tableScale.x + 1f) * _cardOffset.x), 0f, maxTableScale);
			float scaleY = Mathf.Clamp(_tableScaleUnit.y / (tableScale.y * cardScale.y + (tableScale.y + 1f) * _cardOffset.y), 0f, maxTableScale);
			// Takes the smaller of the two axis ratios, each already clamped to 0..maxTableScale.
			float scale = ((!(scaleX > scaleY)) ? scaleX : scaleY);
			base.transform.localScale = new Vector3(scale, scale, base.transform.localScale.z);
		}
	}
}
