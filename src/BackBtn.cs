using UnityEngine;

/// <summary>
/// btnBack counts how many menu layers are open, for the back key.
/// </summary>
public class BackBtn : MonoBehaviour {
	
	public static BackBtn instance;
	
	public int btnBack;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
