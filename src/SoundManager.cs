using UnityEngine;

/// <summary>
/// Holds the game's audio source, the background music object and the clips the other scripts
/// play, with the music and background sound settings.
/// </summary>
public class SoundManager : MonoBehaviour {
	
	public static SoundManager instance;
	
	public AudioSource myAudio;
	public GameObject normalBg;
	
	public AudioClip battleSnd;
	public AudioClip btnSound;
	public AudioClip gameOverSnd;
	public AudioClip victorySnd;
	public AudioClip BossBgm;
	public AudioClip nonBattleBg;
	
	public int musicSet;
	public int bgSet;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
