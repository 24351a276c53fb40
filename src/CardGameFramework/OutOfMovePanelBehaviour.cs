/*
 * Declares no members, so the component adds nothing to the MonoBehaviour base.
 */
using UnityEngine;

namespace CardGameFramework
{
	public class OutOfMovePanelBehaviour : MonoBehaviour
	{
	}
}
