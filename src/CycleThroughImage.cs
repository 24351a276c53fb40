/*
 * Shows one button of a set at a time. Clicking the visible button hides them all, advances the
 * index and wraps back to the first past the end. It then shows the next button and puts its
 * image's sprite name in the label.
 */
using UnityEngine;

using UnityEngine.UI;


public class CycleThroughImage : MonoBehaviour
{
	public Button[] backgroundImage;

	public Text name;

	int currentIndex = 0;
	// Use this for initialization
	void Start ()
	{
		foreach (Button btn in backgroundImage) {
			btn.onClick.AddListener (EnableNextOne);
			btn.gameObject.SetActive(false);
		}
		name.text = backgroundImage [currentIndex].gameObject.GetComponent<Image> ().sprite.name;
		backgroundImage [currentIndex].gameObject.SetActive (true);
	
	}

	void EnableNextOne()
	{
		Utilities.DebugLog ("click");
		foreach (Button btn in backgroundImage) {
			btn.gameObject.SetActive(false);
		}

		currentIndex++;

		// With three buttons the index runs 0, 1, 2, 0.
		if (currentIndex >= backgroundImage.Length) {
			currentIndex = 0;
		}
		name.text = backgroundImage [currentIndex].gameObject.GetComponent<Image> ().sprite.name;
		backgroundImage [currentIndex].gameObject.SetActive (true);
	}

}
