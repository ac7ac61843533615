/*
 * Mutes this object's AudioSource when SoundManager.musicSet is 1 and unmutes it at 0; other
 * values keep the component's setting.
 */
using UnityEngine;

public class MissLabel : MonoBehaviour {
	
	AudioSource myAudio;
	
	void Start () {
	
		myAudio = GetComponent<AudioSource>();
		
		if (SoundManager.instance.musicSet == 0)
        {
            myAudio.mute = false;
        }
        else if (SoundManager.instance.musicSet == 1)
        {
            myAudio.mute = true;
        }
	}
	
	void Update () {
	
	}
}
