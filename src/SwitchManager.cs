using UnityEngine;

/// <summary>
/// The floor's switches: lockNum[i] is 1 once switch i is pressed, which opens its door.
/// </summary>
public class SwitchManager : MonoBehaviour {
	
	public static SwitchManager instance;
	
	public int[] lockNum;
	public GameObject[] lockDoors;
	public GameObject BtnUIIn;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
	
	/// <summary>
	/// Hides the door of each switch that is on.
	/// </summary>
	public void SetLockBtn () {
		for (int i = 0; i < lockNum.Length; i++) {
			if (lockNum[i] == 1) {
				lockDoors[i].SetActive(false);
			}
		}
	}
}
