/*
 * Base class for a card game's rules. It keeps static hint and undo counters shared by every
 * instance, plus deal and movement flags that input handlers check before acting. It also raises
 * events when the hint count changes or a card reaches a pile. Subclasses supply click handling,
 * the hint sequence and undo. Awake takes the hint count from the loaded save, so
 * PlayerStateController's Awake has to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CardGameFramework
{
	public abstract class CardGamelogic : MonoBehaviour
	{
		public const int HINT_COUNT = 3;
		public const int UNDO_COUNT = 3;

		public static bool UnLimitHint;

		public static int UndoCount = UNDO_COUNT;

		public static event Action<int> HintCountChangedEvent;

		public static event Action<CardGamelogic> CardMovedToPileEvent;

		static int m_hintCount = HINT_COUNT;

		// Does not go down while hints are unlimited; each change raises HintCountChangedEvent.
		public static int HintCount {
			get {
				return m_hintCount;
			}
			set {
				if (UnLimitHint && value < m_hintCount)
					return;
				m_hintCount = value;
				if (HintCountChangedEvent != null)
					HintCountChangedEvent (m_hintCount);
			}
		}

		public bool isFinishDealCard;
		public bool isCardMoving;

		public List<CardBehaviour> DrawnCards = new List<CardBehaviour> ();

		public List<CardBehaviour> CardsOnTable = new List<CardBehaviour> ();

		protected virtual void Awake ()
		{
			// A saved game goes on with its stored hint count.
			m_hintCount = PlayerStateController.HasSavedData ? PlayerStateController.m_CardGameData.HintCount : HINT_COUNT;
			// The save holds no undo count, so every logic object starts with 3 undos.
			UndoCount = UNDO_COUNT;
		}

		protected void OnCardMovedToPile ()
		{
			if (CardMovedToPileEvent != null)
				CardMovedToPileEvent (this);
		}

		public abstract void OnClickCard (CardBehaviour card);

		public abstract IEnumerator ShowHintSequence ();

		public abstract bool Undo ();
	}
}
