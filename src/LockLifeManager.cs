using UnityEngine;

/// <summary>
/// The floor's locked doors: hides each door already opened, using the in-game lock flags.
/// </summary>
public class LockLifeManager : MonoBehaviour {
	
	public static LockLifeManager instance;
	
	public GameObject[] locks;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
	
	/// <summary>
	/// Test is invoked with zero delay so it runs after Start, once GameManager has read the save.
	/// </summary>
	void Start () {
		
		Invoke("Test", 0f);
		
	}
	
	public void Test () {
		
		for (int i = 0; i < GameManager.instance.inGameLockLife.Length; i++) {
			// 1 is an opened door, as LockManager sets it.
			if (GameManager.instance.inGameLockLife[i] == 1) {
				locks[i].SetActive(false);
			}
		}
	}
}
