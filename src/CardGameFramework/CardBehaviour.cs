/*
 * Ties a card's data and face-up flag to its scene object and hands every pointer click on it to
 * the game logic's OnClickCard.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CardGameFramework
{
	public class CardBehaviour : MonoBehaviour, IPointerClickHandler
	{
		public Card card;

		public bool isFaceUp;

		public Animator animator;

		[HideInInspector]
		public CardGamelogic gamelogic;

		public Card GetCard ()
		{
			return card;
		}

		public void OnPointerClick (PointerEventData eventData)
		{
			gamelogic.OnClickCard (this);
		}
	}
}
