/*
 * Holds one foundation pile and decides whether a card may go on it. Values must rise by one from
 * 1, and the suit must match the pile's first card.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using CardGameFramework;

namespace CardGameFramework
{
	[Serializable]
	public class CardFoundation
	{
		public List<CardBehaviour>	CardsOnFoundation;

		public Transform FoundationTransform;


		public CardFoundation (CardType type, Transform holder)
		{
			FoundationTransform = holder;
			CardsOnFoundation = new List<CardBehaviour> ();
		}

		/// <summary>
		/// With three cards placed the next value is 4; with none it is 1.
		/// </summary>
		public int NextValidCardOnFoundation ()
		{
			if (CardsOnFoundation == null) {
				return -1;
			}
			return CardsOnFoundation.Count + 1;
		}

		public bool ValidCardForFoundation (Card cardToCheck)
		{
			return cardToCheck.GetCardIntValue () == NextValidCardOnFoundation() && 
				(((CardsOnFoundation.Count == 0) || (cardToCheck.GetCardSuitIntValue () ==  CardsOnFoundation [0].GetCard ().GetCardSuitIntValue())));
		} 

	}
}
