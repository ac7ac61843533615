using UnityEngine;

/// <summary>
/// Where the hero enters the map: upDownWhere is set to 2 for a new game.
/// </summary>
public class SaveManager : MonoBehaviour {
	
	public static SaveManager instance;
	
	public int upDownWhere;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
}
