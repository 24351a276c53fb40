/*
 * Tracks whether HOME or GAME is the current screen, starting at GAME. Every ChangeState raises
 * OnChangeUIStateEvent, even when the state is unchanged.
 */
using System;
using UnityEngine;

public enum UIState
{
	HOME,
	GAME
}

public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public static event Action<UIState> OnChangeUIStateEvent;

	public UIState currentState = UIState.GAME;

	void Awake ()
	{
		Instance = this;
	}

	public void ChangeState (UIState newState)
	{
		currentState = newState;
		if (OnChangeUIStateEvent != null)
			OnChangeUIStateEvent (newState);
	}
}
