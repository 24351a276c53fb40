using UnityEngine;

/// <summary>
/// Pressing the configured key switches the UI to the configured state.
/// </summary>
public class DebugUIAnimation : MonoBehaviour {

	public KeyCode keyChangeUIState;
	public UIState stateToChange;

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (keyChangeUIState)) {
			UIManager.Instance.ChangeState (stateToChange);
		}
			
		
	}
}
