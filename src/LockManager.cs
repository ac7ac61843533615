/*
 * Opens a lock when the hero touches it, spending the key type chosen by lockNum from
 * GameManager's counters. A spent key hides the lock, sets its lockSaveNum slot in
 * GameManager.inGameLockLife, stores that flag in PlayerPrefs and calls StatReset. Lock type 3
 * instead needs the event key on floor 6 and opens an event dialog.
 */
using UnityEngine;

public class LockManager : MonoBehaviour {
	
	/// <summary>
	/// Selects the key: 0 normal, 1 rare, 2 uniqe, 3 event; any other value makes the trigger do
	/// nothing.
	/// </summary>
	public int lockNum;
	/// <summary>
	/// Index into GameManager.inGameLockLife and suffix of the saved key, so each lock needs its
	/// own value.
	/// </summary>
	public int lockSaveNum;
	
	void Start () {
	
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Hero")
        {
			if (lockNum == 0) {
				// The sound plays on contact even when no key is held, and then the lock stays
				// shut.
				SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);
				if (GameManager.instance.normalKey >= 1) 
				{
					GameManager.instance.normalKey -= 1;
					gameObject.SetActive(false);
					GameManager.instance.inGameLockLife[lockSaveNum] = 1;
					PlayerPrefs.SetInt("inGameLockLife[" + lockSaveNum + "]", 1);
					GameManager.instance.StatReset();
				}
			}
			else if(lockNum == 1){
				SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);
				if (GameManager.instance.rareKey >= 1) 
				{
					GameManager.instance.rareKey -= 1;
					gameObject.SetActive(false);
					GameManager.instance.inGameLockLife[lockSaveNum] = 1;
					PlayerPrefs.SetInt("inGameLockLife[" + lockSaveNum + "]", 1);
					GameManager.instance.StatReset();
				}
			}
			else if(lockNum == 2){
				SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);
				if (GameManager.instance.uniqeKey >= 1) 
				{
					GameManager.instance.uniqeKey -= 1;
					gameObject.SetActive(false);
					GameManager.instance.inGameLockLife[lockSaveNum] = 1;
					PlayerPrefs.SetInt("inGameLockLife[" + lockSaveNum + "]", 1);
					GameManager.instance.StatReset();
				}
			}
			else if (lockNum == 3) {
				SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);
				// eventKey must be exactly 1; this branch hides LockLifeManager's lock 4 rather
				// than this object.
				if (GameManager.instance.eventKey == 1 && MainScene.instance.stageFloor == 6) {
					GameManager.instance.eventKey = 0;
					GameManager.instance.herowalkNum = 0;
					LockLifeManager.instance.locks[4].SetActive(false);
					EventFloorManager.instance.eventDialog2.SetActive(true);
					EventFloorManager.instance.eventDiaBlock.SetActive(true);
					GameManager.instance.inGameLockLife[lockSaveNum] = 1;
					PlayerPrefs.SetInt("inGameLockLife[" + lockSaveNum + "]", 1);

					// Marks event 5 as done, kept in memory and in PlayerPrefsElite, where MainScene
					// reads and clears it.
					EventFloorManager.instance.eventLifeNum[5] = 1;
					PlayerPrefsElite.SetInt("MainEventLifeNum[5]", 1);
					GameManager.instance.StatReset();
				}
			}
        }
    }
	
	void Update () {
	
	}
}
