using UnityEngine;

public class UIPromptController : MonoBehaviour
{
	public static UIPromptController Instance;

	// The prompt that registered itself last, when it was enabled.
	UIPromptBehaviour m_currentPrompt;

	void Awake ()
	{
		Instance = this;
	}

	public void RegisterPrompt (UIPromptBehaviour prompt)
	{
		m_currentPrompt = prompt;
	}

	public void DestroyCurrentPrompt ()
	{
		if (m_currentPrompt != null) {
			Destroy (m_currentPrompt.gameObject);
			m_currentPrompt = null;
		}
	}
}
