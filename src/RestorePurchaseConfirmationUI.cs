using UnityEngine;

using UnityEngine.UI;
using TMPro;
using VoxelBusters.NativePlugins;

/// <summary>
/// Holds the restore confirmation panel, its message text and OK button.
/// </summary>
public class RestorePurchaseConfirmationUI : MonoBehaviour
{

	public GameObject confirmationUI;
	public TextMeshProUGUI message;

	public Button okButton;

		
}
