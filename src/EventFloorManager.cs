using UnityEngine;

/// <summary>
/// The floor's story events: their dialogs, the last boss flag and which events are done.
/// </summary>
public class EventFloorManager : MonoBehaviour {
	
	public static EventFloorManager instance;
	
	public int LastBossNum;
	public GameObject eventDiaBlock;
	public GameObject eventDialog;
	public GameObject eventDialog2;
	public int[] eventLifeNum;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
