/*
 * Plays the draw-one-card sound whenever PlaySound is invoked.
 */
using UnityEngine;

public class TriggerSoundOnMove : MonoBehaviour
{


	void PlaySound ()
	{
		SoundController.Instance.PlayDrawOneCardSound (0.2f);
	}

}
