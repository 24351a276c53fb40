using UnityEngine;

public class UIPromptBehaviour : MonoBehaviour
{
	void OnEnable ()
	{
		UIPromptController.Instance.RegisterPrompt (this);
	}

	// Called by OnExitPromptAnimation when the prompt's animator leaves its state.
	public void FinishedExitAnimation ()
	{
		Destroy (gameObject);
	}
}
