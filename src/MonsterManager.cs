/*
 * Holds one monster's stats and starts a battle when the hero touches it and can hurt it.
 * InPutMonster copies the stats into BattleManager's enemy fields; the trigger and BossBattleSet
 * then show the battle fade, play the battle sound, hide the two normal UI panels and this
 * monster, stop the hero walking and call BattleStart one second later through FadeoutB.
 */
using UnityEngine;

public class MonsterManager : MonoBehaviour {
	
	public static MonsterManager instance;

	public int MonsterNum;
	public int MonsterListNum;
	
	public int MonsterLv;
	
    public int MonsterHp;
    public int MonsterFullHp;
	
    public int MonsterAtk;
    public int MonsterDfn;
	
    public int MonsterExp;
    public int MonsterType;
	
    public int MonsterMoney;
	
	void Awake()
    {
        if (instance == null)
            instance = this;
    }
	
	void Start () {
		
	}
	
	public void InPutMonster () {
		
		// Every enemy field is overwritten, so BattleStart sees only this monster's values.
		BattleManager.instance.EnemyListNum = MonsterListNum;
		BattleManager.instance.EnemyNum = MonsterNum;
		BattleManager.instance.EnemyLv = MonsterLv;
		
		BattleManager.instance.EnemyHp = MonsterHp;
		
		BattleManager.instance.EnemyAtk = MonsterAtk;	
		BattleManager.instance.EnemyDfn = MonsterDfn;
			
		BattleManager.instance.EnemyFullHp = MonsterFullHp;
		BattleManager.instance.EnemyType = MonsterType;
		
		BattleManager.instance.EnemyMoney = MonsterMoney;
		BattleManager.instance.EnemyExp = MonsterExp;
	}
	
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Hero")
        {
            // The fight starts only when the hero's attack beats this monster's defence.
            if (GameManager.instance.totalAtk > MonsterDfn)
            {
				
				InPutMonster();
				
				BattleManager.instance.BattleFade.SetActive(true);
				SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);

				GameManager.instance.NormalUI[0].SetActive(false);
				GameManager.instance.NormalUI[1].SetActive(false);
				gameObject.SetActive(false);
				
				GameManager.instance.herowalkNum = 0;
				Invoke("FadeoutB",1.0f);
            }
        }
    }
	
	public void FadeoutB () {
		BattleManager.instance.BattleStart();
	}
	
	/// <summary>
	/// Same start sequence as the trigger but with no attack check, so the caller decides when a
	/// boss fight begins.
	/// </summary>
	public void BossBattleSet () {
		
		InPutMonster();
				
		BattleManager.instance.BattleFade.SetActive(true);
		SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);

		GameManager.instance.NormalUI[0].SetActive(false);
		GameManager.instance.NormalUI[1].SetActive(false);
		gameObject.SetActive(false);
				
		GameManager.instance.herowalkNum = 0;
		Invoke("FadeoutB",1.0f);
		
	}
}
