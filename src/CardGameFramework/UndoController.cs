using System;
using UnityEngine;
using UnityEngine.UI;

namespace CardGameFramework
{
	public class UndoController : MonoBehaviour
	{
		public Button[] UndoButtons;

		[HideInInspector]
		public CardGamelogic gamelogic;

		public static event Action OnOutOfUndoPress;

		void Awake ()
		{
			for (int i = 0; i < UndoButtons.Length; i++)
				UndoButtons [i].onClick.AddListener (Undo);
		}

		// Ignored until dealing finishes and while a card moves; at zero undos raises
		// OnOutOfUndoPress; an undo is spent only when something was undone.
		void Undo ()
		{
			if (gamelogic == null)
				gamelogic = FindObjectOfType<CardGamelogic> ();

			if (gamelogic == null || !gamelogic.isFinishDealCard || gamelogic.isCardMoving)
				return;

			if (CardGamelogic.UndoCount == 0) {
				if (OnOutOfUndoPress != null)
					OnOutOfUndoPress ();
				return;
			}

			if (gamelogic.Undo ())
				CardGamelogic.UndoCount -= 1;
		}
	}
}
