/*
 * Plays the assigned click clip once on this object's AudioSource, which must be on the same
 * object.
 */
using UnityEngine;

public class MusicControllerUI : MonoBehaviour {

	public AudioClip btnClickSound;

	public void playBtnClickSound(){
		GetComponent<AudioSource>().PlayOneShot(btnClickSound);
	}
}
