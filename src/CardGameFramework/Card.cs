using System;

namespace CardGameFramework
{
	// The four suits; diamonds and hearts are red.
	public enum CardType
	{
		CLUB,
		DIAMOND,
		HEART,
		SPADE
	}

	[Serializable]
	public class Card
	{
		static readonly string[] RANK_NAMES = { "", "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };

		public CardType cardType;

		public int value;

		public Card (CardType type, int value)
		{
			cardType = type;
			this.value = value;
		}

		public int GetCardIntValue ()
		{
			return value;
		}

		public int GetCardSuitIntValue ()
		{
			return (int)cardType;
		}

		public bool IsRed ()
		{
			return cardType == CardType.DIAMOND || cardType == CardType.HEART;
		}

		// Rank and suit, as AC, 10H or KD.
		public override string ToString ()
		{
			return RANK_NAMES [value] + cardType.ToString () [0];
		}
	}
}
