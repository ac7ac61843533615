using UnityEngine;

/// <summary>
/// Counts the play time: seconds by the frame time, carried into minutes at 60.
/// </summary>
public class TimeManager : MonoBehaviour {
	
	public static TimeManager instance;
	
	public int minutes;
	public float seconds;
	public float time;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
	
	void Update () {
		seconds += Time.deltaTime;
		if (seconds >= 60) {
			seconds -= 60;
			minutes += 1;
		}
	}
}
