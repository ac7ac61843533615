/*
 * Plays btnSound once on the AudioSource fetched in Start.
 */
using UnityEngine;

public class Opening : MonoBehaviour {
	
	public AudioSource myAudio;
	public AudioClip btnSound;
	
	void Start () {
		myAudio = GetComponent<AudioSource>();
	}
	
	public void ButtonSnd () {
		myAudio.PlayOneShot(btnSound);
	}
}
