/*
 * Plays a card sound once, then emits gold particles at intervals set by frameRate. It stops when
 * the animator reaches StateName, the animator is missing, or the object is disabled.
 */
using UnityEngine;
using System.Collections;
using CardGameFramework;

public class TriggerParticleOnMove : MonoBehaviour
{
	public string StateName;
	public Animator animator;

	bool isOn = true;

	public float triggerDistance = 0.2f;

	public bool DisableOnAnimationFinish = true;

	public int frameRate = 3;

	IEnumerator Start ()
	{
		SoundController.Instance.PlayDrawOneCardSound (0.2f);

		int frameCount = 0;
		while (isOn) {
			// With frameRate 3 the first emission comes on the fourth pass and then every third
			// pass; the state check runs only on emitting passes.
			if (frameCount >= frameRate) {
				frameCount = 0;
				CardGameParticles.Instance.ShowGoldParticle (gameObject, triggerDistance);

				if (animator == null)
					break;

				if (animator.GetCurrentAnimatorStateInfo (0).IsName (StateName)) {
					isOn = false;
				}
			}
			frameCount++;

			yield return null;
		}
	}

	void OnDisable ()
	{
		isOn = false;
	}
}
