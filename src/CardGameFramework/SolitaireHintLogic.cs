using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CardGameFramework
{
	public class SolitaireHintLogic
	{
		ClassicSolitaireLogic m_gamelogic;

		public List<HintData> hints;

		public SolitaireHintLogic (ClassicSolitaireLogic gameLogic)
		{
			this.m_gamelogic = gameLogic;

			hints = new List<HintData> ();
		}

		/// <summary>
		/// Over CardsOnTable, which holds the top drawn card during the search: a top card that a
		/// foundation takes, and the drawn card or a column's lowest face-up card that the first other
		/// column takes.
		/// </summary>
		public void GetPossibleHints()
		{
			hints.Clear ();
			foreach (CardBehaviour card in m_gamelogic.CardsOnTable) {
				List<CardBehaviour> pile = m_gamelogic.PileOf (card);
				if (pile.Last () == card && m_gamelogic.Foundations.Any (f => f.ValidCardForFoundation (card.GetCard ())))
					hints.Add (new HintData (HintType.TO_FOUNDATION, new List<CardBehaviour> { card }));

				bool isDrawnCard = pile == m_gamelogic.DrawnCards;
				if (!isDrawnCard && pile.First (c => c.isFaceUp) != card)
					continue;
				// A king already at the bottom of its column gains nothing on an empty one.
				if (!isDrawnCard && pile [0] == card && card.GetCard ().GetCardIntValue () == 13)
					continue;
				foreach (List<CardBehaviour> column in m_gamelogic.Columns) {
					if (column != pile && m_gamelogic.CanPlaceOnColumn (card.GetCard (), column)) {
						List<CardBehaviour> cardsToHint = new List<CardBehaviour> { card };
						if (column.Count > 0)
							cardsToHint.Add (column.Last ());
						hints.Add (new HintData (HintType.TO_COLUMN, cardsToHint));
						break;
					}
				}
			}
		}


	}

	public enum HintType
	{
		TO_FOUNDATION,
		TO_COLUMN
	}

	public class HintData
	{
		public HintType hintType;

		public List<CardBehaviour> CardsToHint;

		/// <summary>
		/// Keeps the caller's list itself, so later changes to it show through CardsToHint.
		/// </summary>
		public HintData(HintType type, List<CardBehaviour> cardsToHint)
		{
			hintType = type;
			CardsToHint = cardsToHint;
		}
	}
}
