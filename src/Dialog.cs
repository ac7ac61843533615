using UnityEngine;

/// <summary>
/// The story dialogs and the characters shown beside them.
/// </summary>
public class Dialog : MonoBehaviour {
	
	public static Dialog instance;
	
	public GameObject[] dialogs;
	public GameObject[] CharactorAni;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
