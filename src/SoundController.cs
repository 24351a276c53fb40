/*
 * Plays one-shot clips through a single AudioSource. Instance is set only in Awake, so callers
 * reach it only after its object has been activated.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Instance;

	public AudioSource audioSource;

	public AudioClip hintSound;
	public AudioClip outOfMoveButtonPressSound;
	public AudioClip drawOneCardSound;

	void Awake ()
	{
		Instance = this;
	}

	public void PlaySound (AudioClip clip)
	{
		audioSource.PlayOneShot (clip);
	}

	public void PlayDrawOneCardSound (float volume)
	{
		audioSource.PlayOneShot (drawOneCardSound, volume);
	}
}
