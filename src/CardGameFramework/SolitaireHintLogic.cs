using System.Collections.Generic;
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

		public void GetPossibleHints()
		{

		}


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
