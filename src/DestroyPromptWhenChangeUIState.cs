/*
 * Destroys the current prompt whenever the UI switches to one of the listed states; it listens
 * only while enabled.
 */
using UnityEngine;

using System.Linq;

public class DestroyPromptWhenChangeUIState : MonoBehaviour
{

    public UIState[] UIState;

	void OnEnable ()
	{
		UIManager.OnChangeUIStateEvent += UIManager_OnChangeUIStateEvent;
	}

	void OnDisable ()
	{
		UIManager.OnChangeUIStateEvent -= UIManager_OnChangeUIStateEvent;
	}

	void UIManager_OnChangeUIStateEvent (UIState newState)
	{
        if (UIState.Contains(newState))
        {
            UIPromptController.Instance.DestroyCurrentPrompt();
        }
	}
}
