using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games
{
	/// <summary>
	/// Lays out cards in a grid, reuses them between rounds and scales the table to fit.
	/// </summary>
	public abstract class CardGameTable<T> : SceneController<T> where T : BaseMonoBehaviour
	{
		[SerializeField] protected List<int> _cardsIds = new List<int>();

		[SerializeField] protected GameObject _cardPrefab;

		protected List<CardGameCard> _cards = new List<CardGameCard>();

		protected Vector2 _cardOffset;

		protected Vector2 _tableScaleUnit;

		protected void InitCard(int id, int cardCounter)
		{
			// Cards are created only when the pool runs short and reused otherwise.
			if (_cards.Count <= cardCounter)
			{
				GameObject obj = Object.Instantiate(_cardPrefab);
				obj.transform.parent = base.transform;
				obj.transform.localPosition = Vector3.one;
				_cards.Add(obj.GetComponent<CardGameCard>());
			}
			CardGameCard cardGameCard = _cards[cardCounter];
			cardGameCard.Init(id);
		}

		protected void DestroyCard(CardGameCard card)
		{
			_cards.Remove(card);
			Object.Destroy(card.gameObject);
		}

		protected void InitCardsPos(Vector2 tableScale, Vector2 cardScale)
		{
			List<CardGameCard> list = new List<CardGameCard>(_cards);
			// Each cell takes a random card from a copy; this needs at least x*y cards or
			// RemoveRandomItem runs out.
			for (int i = 0; i < tableScale.y; i++)
			{
				float positionForCard = GetPositionForCard(i, cardScale.y, (int)tableScale.y, _cardOffset.y);
				for (int j = 0; j < tableScale.x; j++)
				{
					float positionForCard2 = GetPositionForCard(j, cardScale.x, (int)tableScale.x, _cardOffset.x);
					list.RemoveRandomItem().SetPos(new Vector2(positionForCard2, positionForCard));
				}
			}
		}

		private float GetPositionForCard(int idx, float cardScale, int count, float offset)
		{
			// Centres the row on zero. For example, 3 cards of width 1 with offset 0.5 give a
			// total of 4 and positions -1.5, 0 and 1.5.
			float num = cardScale * (float)count + offset * (float)(count - 1);
			return (float)idx * (cardScale + offset) + cardScale / 2f - num / 2f;
		}

		protected void RefreshTableScale(Vector2 tableScale, Vector2 cardScale, float maxTableScale)
		{
			float num = Mathf.Clamp(_tableScaleUnit.x / (tableScale.x * cardScale.x + (tableScale.x + 1f) * _cardOffset.x), 0f, maxTableScale);
			float num2 = Mathf.Clamp(_tableScaleUnit.y / (tableScale.y * cardScale.y + (tableScale.y + 1f) * _cardOffset.y), 0f, maxTableScale);
			// Takes the larger of the two axis ratios, each already clamped to 0..maxTableScale.
			float num3 = ((!(num > num2)) ? num : num2);
			base.transform.localScale = new Vector3(num3, num3, base.transform.localScale.z);
		}
	}
}
