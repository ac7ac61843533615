/*
 * Shows or hides the current floor's monsters from their saved defeat flags. Each floor owns a run
 * of indices in GameManager.inGameMonLife, and Test maps monsteres[i] to the run's start plus i: a
 * flag of 1 hides the monster, 0 shows it. Start first reloads MainScene's monlife array from
 * PlayerPrefsElite, then schedules Test through Invoke.
 */
using UnityEngine;

public class MonsterLifeManager : MonoBehaviour {
	
	/// <summary>
	/// Set by the first Awake to run; later copies do not replace it.
	/// </summary>
	public static MonsterLifeManager instance;
	
	/// <summary>
	/// Ordered to match the floor's index run; it must hold at least as many objects as the current
	/// floor's count.
	/// </summary>
	public GameObject[] monsteres;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
    
    
	void Start () {
	
		for(int i = 0; i < MainScene.instance.monlife.Length; i++)
        {
            MainScene.instance.monlife[i] = PlayerPrefsElite.GetInt("monlife[" + i + "]");
        }
		
		Invoke("Test", 0f);
		
	}
	
	/// <summary>
	/// Floor ranges: 0 uses index 0, 1 uses 1 to 11, 2 uses 12 to 54, 3 uses 55 to 75, 4 uses 76 to
	/// 141, 5 uses 142 to 182, 6 uses 183 to 226, 7 uses 227 to 297, 8 uses 298 to 331, 9 uses 332
	/// to 365. Each start is the previous start plus its count, e.g. floor 3 begins at 12 + 43 =
	/// 55, so inGameMonLife needs at least 366 entries. Floors outside 0 to 9 change nothing, and a
	/// flag other than 0 or 1 leaves that object as it is.
	/// </summary>
	public void Test () {
		
		
		if (MainScene.instance.stageFloor == 0) {
			
			if (GameManager.instance.inGameMonLife[0] == 1) {
			
				monsteres[0].SetActive(false);
			
			}
			else if (GameManager.instance.inGameMonLife[0] == 0) {
				
				monsteres[0].SetActive(true);
			}
		}
		else if (MainScene.instance.stageFloor == 1) {
			for (int i = 0; i < 11; i++) {
				
				int mNum = i + 1;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
			
		}
		else if (MainScene.instance.stageFloor == 2) {
			for (int i = 0; i < 43; i++) {
				
				// Offset 12 follows floor 1's run of indices 1 to 11.
				int mNum = i + 12;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 3) {
			for (int i = 0; i < 21; i++) {
				
				int mNum = i + 55;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 4) {
			for (int i = 0; i < 66; i++) {
				
				int mNum = i + 76;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 5) {
			for (int i = 0; i < 41; i++) {
				
				int mNum = i + 142;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 6) {
			for (int i = 0; i < 44; i++) {
				
				int mNum = i + 183;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 7) {
			for (int i = 0; i < 71; i++) {
				
				int mNum = i + 227;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 8) {
			for (int i = 0; i < 34; i++) {
				
				int mNum = i + 298;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		else if (MainScene.instance.stageFloor == 9) {
			for (int i = 0; i < 34; i++) {
				
				// Offset 332 is floor 8's start 298 plus its 34 monsters.
				int mNum = i + 332;
				if (GameManager.instance.inGameMonLife[mNum] == 1) {
			
					monsteres[i].SetActive(false);
			
				}
				else if (GameManager.instance.inGameMonLife[mNum] == 0) {
				
					monsteres[i].SetActive(true);
				}
			}
		}
		
	}
	
	void Update () {
	
	}
}
