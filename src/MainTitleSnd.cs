/*
 * Plays the button clip once on this object's AudioSource, fetched in Start.
 */
using UnityEngine;

public class MainTitleSnd : MonoBehaviour {
	
	public AudioSource myAudio;
	public AudioClip btnSound;
	
	void Start () {
	    myAudio = GetComponent<AudioSource>();
	}
	
	public void BtnSound () {
        myAudio.PlayOneShot(btnSound);
    }
	
	void Update () {
	
	}
}
