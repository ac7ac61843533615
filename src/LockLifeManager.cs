using UnityEngine;

/// <summary>
/// The floor's locked doors.
/// </summary>
public class LockLifeManager : MonoBehaviour {
	
	public static LockLifeManager instance;
	
	public GameObject[] locks;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
