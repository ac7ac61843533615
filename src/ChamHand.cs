/*
 * Resolves one battle exchange when another collider enters this object's trigger, and resets the
 * board for the next turn. OnTriggerEnter2D branches on the other object's tag. It hides the
 * choice UI, then does one of three things: picks the enemy's reply from HP, attack, gauge and
 * buff state; starts a hero action; or shows a miss. All state it reads and writes lives on the
 * BattleManager, GameManager and MainScene singletons, and most actions start by method name
 * through BattleManager.Invoke. WaitForS is the turn reset that ticks down counters, redraws bars
 * and labels, checks for a defeated side and reopens the choice; the miss path and a negative
 * EnemyRSPNum reach it after 0.3 s.
 */
using UnityEngine;

/// <summary>
/// The component keeps no fields of its own. Every decision reads the shared singletons, so those
/// instances must exist before any collider reaches this trigger.
/// </summary>
public class ChamHand : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Unity calls this once per collider that enters the trigger. Tags other than BHero, BEnemy
	/// and Miss match no branch and change nothing. The tag test is an exact, case-sensitive string
	/// comparison.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		// The hero's hand arriving means the enemy must answer. The UI is hidden first, then
		// EnemyRSPNum, tutorial state, HP, attack against defence, the monster gauge and the enemy
		// buff values pick one enemy action.
		if (col.gameObject.tag == "BHero") 
		{ 
			
			// Deactivates the object that entered, not this one, and then hides the hand, the
			// choice panel and both Chamx3 entries while showing BattleR.
			col.gameObject.SetActive(false);
			BattleManager.instance.ChamHand.SetActive(false);
			BattleManager.instance.Rsp.SetActive(false);
			BattleManager.instance.BattleR.SetActive(true);
			BattleManager.instance.Chamx3[0].SetActive(false);
			BattleManager.instance.Chamx3[1].SetActive(false);
			// ChamChoiceBtn is hidden only on this path; the BEnemy path leaves it as it is.
			BattleManager.instance.ChamChoiceBtn.SetActive(false);

			//몬스터 랜덤
			if (BattleManager.instance.EnemyRSPNum == 0) 
			{
				// Only the EnemyRSPNum 0 path checks the tutorial. A tutorialNum of 1 always gives
				// a plain EnemyAttack, and any value other than 0 or 1 picks no enemy action at
				// all.
				if (GameManager.instance.tutorialNum == 0) 
				{
					// The threshold is EnemyFullHp/2. If both fields are integers this division
					// truncates, so EnemyFullHp 101 gives 50 and an EnemyHp of 50 counts as the
					// upper half. The lower-half branch below makes exactly the same choices as
					// this one.
					if (BattleManager.instance.EnemyHp >= BattleManager.instance.EnemyFullHp/2) 
					{
						// Compares the enemy's base attack with the hero's total defence, leaving
						// out the in-battle buff values. When the enemy cannot out-hit the
						// defence, it powers up whenever neither enemy buff is active.
						if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) 
						{
							// An exact float comparison, so only a gauge of exactly 10 takes this
							// branch. A value above 10 matches neither this nor the "< 10" branch,
							// and no action is chosen.
							if (BattleManager.instance.f_MskillGage == 10f) 
							{
								// With both buffs at 0 the enemy powers up; with either above 0 it
								// acts instead. A negative value with the other at 0 matches
								// neither test, and nothing happens.
								if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
								{

									//몬스터 파워 업
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								} 
								else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
								{
									
									// Random.Range with int arguments excludes the maximum, so
									// roll is 0, 1 or 2. The split gives MonsterFChoice2 two thirds of
									// the time and a plain attack one third.
									int roll = Random.Range(0, 3);
									// Rolls 0 and 1 lead here and roll 2 to a plain attack.
									if (roll < 2) 
									{ 
										// The target is found by its string name at run time.
										// Renaming the BattleManager method breaks this call
										// without any compile error.
										BattleManager.instance.Invoke("MonsterFChoice2", 0f);
									} 
									else if (roll >= 2) 
									{ 
										// Unlike the named Invoke calls, EnemyAttack is called
										// directly, so it runs before OnTriggerEnter2D returns.
										BattleManager.instance.EnemyAttack();
									}
								}
							}
							else if (BattleManager.instance.f_MskillGage < 10f) 
							{
								// Below a full gauge there is no random choice: power up when no
								// enemy buff is active, otherwise a plain attack.
								if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
								{

									//몬스터 파워 업
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								} 
								else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
								{
									
									//매직
									BattleManager.instance.EnemyAttack();
								}
							}
						}
						else if (BattleManager.instance.f_MskillGage == 10f) 
						{
							// The enemy attack beats the hero's defence, so a weighted table is
							// used. Range(0, 7) yields 0 to 6: values 0–3 give MonsterFChoice2 (4
							// in 7), 4 gives MonsterDefend, 5 gives MonsterAttackUp, and 6 gives
							// EnemyAttack (1 in 7 each). The roll is kept in BattleManager, and
							// WaitForS sets it back to 0.
							BattleManager.instance.E_AttackType = Random.Range(0, 7);
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{
								
								if (BattleManager.instance.E_AttackType <= 3) 
								{
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} 
								else if (BattleManager.instance.E_AttackType == 4) 
								{
									BattleManager.instance.Invoke("MonsterDefend", 0f);
								} 
								else if (BattleManager.instance.E_AttackType == 5) 
								{
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								} 
								else if (BattleManager.instance.E_AttackType >= 6) 
								{ 
									BattleManager.instance.EnemyAttack();
								}
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{
								
								// While a buff is active, this roll decides with the same
								// two-to-one split as the earlier one.
								int roll = Random.Range(0, 3);
								if (roll < 2) 
								{
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} 
								else if (roll >= 2) {
									BattleManager.instance.EnemyAttack();
								}
							}
						}
						else if (BattleManager.instance.f_MskillGage < 10f) 
						{
							// Range(0, 6) yields 0 to 5: values 0–3 give EnemyAttack (4 in 6), 4
							// gives MonsterDefend and 5 gives MonsterAttackUp. MonsterFChoice2
							// cannot be picked here, so it needs a gauge of exactly 10.
							BattleManager.instance.E_AttackType = Random.Range(0, 6);
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{
								if (BattleManager.instance.E_AttackType <= 3) 
								{
									BattleManager.instance.EnemyAttack();
								} 
								else if (BattleManager.instance.E_AttackType == 4) 
								{
									BattleManager.instance.Invoke("MonsterDefend", 0f);
								} 
								else if (BattleManager.instance.E_AttackType >= 5) 
								{
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								}
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{
								
								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					} 
					else if (BattleManager.instance.EnemyHp < BattleManager.instance.EnemyFullHp/2) 
					{ 
						// The lower-half branch repeats the upper-half decisions step for step;
						// the HP split changes nothing in the chosen action.
						if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) 
						{
							if (BattleManager.instance.f_MskillGage == 10f) 
							{
								if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
								{

									//몬스터 파워 업
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								} 
								else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
								{
									
									int roll = Random.Range(0, 3);
									if (roll < 2) 
									{
										BattleManager.instance.Invoke("MonsterFChoice2", 0f);
									} 
									else if (roll >= 2) 
									{
										BattleManager.instance.EnemyAttack();
									}
								}
							} 
							else if (BattleManager.instance.f_MskillGage < 10f) 
							{
								if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
								{
									//몬스터 파워 업
									BattleManager.instance.Invoke("MonsterAttackUp",0f);
								} 
								else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
								{
									//매직
									BattleManager.instance.EnemyAttack();
								}
							}
						} 
						else if (BattleManager.instance.f_MskillGage == 10f) 
						{
							// The same 4–1–1–1 weighting over 0 to 6 as the upper-half full-gauge
							// table.
							BattleManager.instance.E_AttackType = Random.Range(0, 7);
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{
								if (BattleManager.instance.E_AttackType <= 3) 
								{
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} 
								else if (BattleManager.instance.E_AttackType == 4) 
								{
									BattleManager.instance.Invoke("MonsterDefend", 0f);
								} 
								else if (BattleManager.instance.E_AttackType == 5) 
								{
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								} 
								else if (BattleManager.instance.E_AttackType >= 6) 
								{
									BattleManager.instance.EnemyAttack();
								}
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{
								int roll = Random.Range(0, 3);
								if (roll < 2) 
								{
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} 
								else if (roll >= 2) 
								{
									BattleManager.instance.EnemyAttack();
								}
							}
						} 
						else if (BattleManager.instance.f_MskillGage < 10f) 
						{
							// The same 4–1–1 weighting over 0 to 5 as the upper-half table below a
							// full gauge.
							BattleManager.instance.E_AttackType = Random.Range(0, 6);
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{
								if (BattleManager.instance.E_AttackType <= 3) 
								{
									BattleManager.instance.EnemyAttack();
								} 
								else if (BattleManager.instance.E_AttackType == 4) 
								{
									BattleManager.instance.Invoke("MonsterDefend", 0f);
								} 
								else if (BattleManager.instance.E_AttackType >= 5) 
								{
									BattleManager.instance.Invoke("MonsterAttackUp", 0f);
								}
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{
								
								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					}
				} 
				else if (GameManager.instance.tutorialNum == 1) 
				{ //튜토리얼
					//매직
					BattleManager.instance.EnemyAttack();
				}
			} 
			else if (BattleManager.instance.EnemyRSPNum == 1) 
			{ //묵
				// EnemyRSPNum 1 uses the same decision tree as the non-tutorial part of the 0
				// path, with no tutorial check.
				if (BattleManager.instance.EnemyHp >= BattleManager.instance.EnemyFullHp/2) 
				{
					if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) 
					{
						// An exact-10 test as before; a gauge above 10 again selects no action.
						if (BattleManager.instance.f_MskillGage == 10f) 
						{
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{

								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{


								int roll = Random.Range(0, 3);
								if (roll < 2) 
								{
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} 
								else if (roll >= 2) 
								{
									BattleManager.instance.EnemyAttack();
								}
							}
						}
						else if (BattleManager.instance.f_MskillGage < 10f) 
						{
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) 
							{

								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} 
							else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) 
							{

									
								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage == 10f) {
						// The same seven-value table: 0–3 give MonsterFChoice2, then one value
						// each for defend, power up and plain attack.
						BattleManager.instance.E_AttackType = Random.Range(0, 7);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							if (BattleManager.instance.E_AttackType <= 3) {


								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType == 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.E_AttackType >= 6) {
								

								BattleManager.instance.EnemyAttack();
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							int roll = Random.Range(0, 3);
							if (roll < 2) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (roll >= 2) {
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage < 10f) {
						// The same six-value table: 0–3 give a plain attack, 4 defends, 5 powers
						// up.
						BattleManager.instance.E_AttackType = Random.Range(0, 6);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
						if (BattleManager.instance.E_AttackType <= 3) 
							{
						


								BattleManager.instance.EnemyAttack();
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType >= 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							//매직
							BattleManager.instance.EnemyAttack();
						}
					}
				} else if (BattleManager.instance.EnemyHp < BattleManager.instance.EnemyFullHp/2) {
					// The lower half repeats the upper-half choices for EnemyRSPNum 1.
					if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) {
						if (BattleManager.instance.f_MskillGage == 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {



								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								int roll = Random.Range(0, 3);
								if (roll < 2) {
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} else if (roll >= 2) {
									BattleManager.instance.EnemyAttack();
								}
							}
						} else if (BattleManager.instance.f_MskillGage < 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage == 10f) {
						BattleManager.instance.E_AttackType = Random.Range(0, 7);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
						
							if (BattleManager.instance.E_AttackType <= 3) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType == 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.E_AttackType >= 6) {


								BattleManager.instance.EnemyAttack();
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							int roll = Random.Range(0, 3);
							if (roll < 2) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (roll >= 2) {
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage < 10f) {
						BattleManager.instance.E_AttackType = Random.Range(0, 6);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							if (BattleManager.instance.E_AttackType <= 3) {
								BattleManager.instance.EnemyAttack();
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType >= 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							//매직
							BattleManager.instance.EnemyAttack();
						}
					}
				}
			} else if (BattleManager.instance.EnemyRSPNum >= 2) { //찌
				// ">= 2" sends 2 and every larger EnemyRSPNum through the same tree as 1, so only
				// negative values reach the final else.
				if (BattleManager.instance.EnemyHp >= BattleManager.instance.EnemyFullHp/2) {
					if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) {
						if (BattleManager.instance.f_MskillGage == 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							


								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								int roll = Random.Range(0, 3);
								if (roll < 2) {
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} else if (roll >= 2) {
									BattleManager.instance.EnemyAttack();
								}
							}
						} else if (BattleManager.instance.f_MskillGage < 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage == 10f) {
						// The same seven-value weighting as in the other full-gauge branches.
						BattleManager.instance.E_AttackType = Random.Range(0, 7);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							
							if (BattleManager.instance.E_AttackType <= 3) {


								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType == 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.E_AttackType >= 6) {
								BattleManager.instance.EnemyAttack();
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							int roll = Random.Range(0, 3);
							if (roll < 2) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (roll >= 2) {
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage < 10f) {
						// The same six-value weighting as in the other below-full-gauge branches.
						BattleManager.instance.E_AttackType = Random.Range(0, 6);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							if (BattleManager.instance.E_AttackType <= 3) {
								BattleManager.instance.EnemyAttack();
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType >= 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							//매직
							BattleManager.instance.EnemyAttack();
						}
					}
				} else if (BattleManager.instance.EnemyHp < BattleManager.instance.EnemyFullHp/2) {
					// The lower half once more mirrors the upper half, decision for decision.
					if (BattleManager.instance.EnemyAtk <= GameManager.instance.totalDef) {
						if (BattleManager.instance.f_MskillGage == 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {


								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								int roll = Random.Range(0, 3);
								if (roll < 2) {
									BattleManager.instance.Invoke("MonsterFChoice2", 0f);
								} else if (roll >= 2) {
									BattleManager.instance.EnemyAttack();
								}
							}
						} else if (BattleManager.instance.f_MskillGage < 10f) {
							if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
								//몬스터 파워 업
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

								//매직
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage == 10f) {
						BattleManager.instance.E_AttackType = Random.Range(0, 7);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {

							if (BattleManager.instance.E_AttackType <= 3) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType == 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							} else if (BattleManager.instance.E_AttackType >= 6) {
								BattleManager.instance.EnemyAttack();
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {
							int roll = Random.Range(0, 3);
							if (roll < 2) {
								BattleManager.instance.Invoke("MonsterFChoice2", 0f);
							} else if (roll >= 2) {
								BattleManager.instance.EnemyAttack();
							}
						}
					} else if (BattleManager.instance.f_MskillGage < 10f) {
						BattleManager.instance.E_AttackType = Random.Range(0, 6);
						if (BattleManager.instance.EnemyDEFInB == 0f && BattleManager.instance.EnemyATKInB == 0f) {
							if (BattleManager.instance.E_AttackType <= 3) {
								BattleManager.instance.EnemyAttack();
							} else if (BattleManager.instance.E_AttackType == 4) {
								BattleManager.instance.Invoke("MonsterDefend", 0f);
							} else if (BattleManager.instance.E_AttackType >= 5) {
								BattleManager.instance.Invoke("MonsterAttackUp", 0f);
							}
						} else if (BattleManager.instance.EnemyDEFInB > 0f || BattleManager.instance.EnemyATKInB > 0f) {

							//매직
							BattleManager.instance.EnemyAttack();
						}
					}
				}
			} else {

				// Only a negative EnemyRSPNum gets here. No enemy action is chosen and the turn
				// resets after 0.3 s through this component's own WaitForS.
				Invoke("WaitForS",0.3f);
			}


		} 
		else if (col.gameObject.tag == "BEnemy") { 
			//몬스터 위험표시 끄기 스킬 선택시 사라짐
			BattleManager.instance.PowerUpObj.SetActive(false);



			// Before the branch, the power-up warning is hidden on every BEnemy contact. An
			// AttackType outside 0 to 2 then hides nothing else and starts no action, and the
			// entering object stays active.
			if (BattleManager.instance.AttackType == 0) { 
				
				//묵
				col.gameObject.SetActive(false);
				BattleManager.instance.ChamHand.SetActive(false);
				BattleManager.instance.Rsp.SetActive(false);
				BattleManager.instance.BattleR.SetActive(true);
				BattleManager.instance.Chamx3[0].SetActive(false);
				BattleManager.instance.Chamx3[1].SetActive(false);
				// AttackType 0 always starts HeroRockAttack; heroDialogNum is not read on this
				// path.
				BattleManager.instance.Invoke("HeroRockAttack",0f);
			} else if (BattleManager.instance.AttackType == 1) { 
				
				//찌
				col.gameObject.SetActive(false);
				BattleManager.instance.ChamHand.SetActive(false);
				BattleManager.instance.Rsp.SetActive(false);
				BattleManager.instance.BattleR.SetActive(true);
				BattleManager.instance.Chamx3[0].SetActive(false);
				BattleManager.instance.Chamx3[1].SetActive(false);
				
				// heroDialogNum 0 to 5 each map to one named BattleManager method. Any other value
				// starts no action, although the hand and choice UI have already been hidden.
				// WaitForS sets heroDialogNum to 0 each turn.
				if (BattleManager.instance.heroDialogNum == 0) {
					
					BattleManager.instance.Invoke("HeroSpearAttackCham",0f);
				} else if (BattleManager.instance.heroDialogNum == 1) {

					BattleManager.instance.Invoke("HeroDefendCham",0f);
				} 
				else if (BattleManager.instance.heroDialogNum == 2) {

					BattleManager.instance.Invoke("HeroBeamAtkCham",0f);
				}
				else if (BattleManager.instance.heroDialogNum == 3) {

					BattleManager.instance.Invoke("HeroAttackCham",0f);
				} 
                else if (BattleManager.instance.heroDialogNum == 4)
				{

					BattleManager.instance.Invoke("HeroHealMasicCham", 0f);
				}
                else if (BattleManager.instance.heroDialogNum == 5)
				{

					BattleManager.instance.Invoke("HeroBloodAtkCham", 0f);
				}
			} else if (BattleManager.instance.AttackType == 2) { 
				
				//보
				col.gameObject.SetActive(false);
				BattleManager.instance.ChamHand.SetActive(false);
				BattleManager.instance.Rsp.SetActive(false);
				BattleManager.instance.BattleR.SetActive(true);
				BattleManager.instance.Chamx3[0].SetActive(false);
				BattleManager.instance.Chamx3[1].SetActive(false);
				
				// HeroRSPNum 0, 1 and 2 run identical steps: open the final-skill panel, set FNSOn
				// and show one random rune. Any other value leaves the panel closed.
				if (BattleManager.instance.HeroRSPNum == 0) {
					
					// FNSOn set to 1 here is cleared to 0, with FNSTime_Delay reset to 5, by
					// WaitForS.
					BattleManager.instance.finalSkill.SetActive(true);
					BattleManager.instance.FNSOn = 1;
					// All five runes are hidden first so that exactly one ends up visible.
					// runeRand must hold at least five entries.
					BattleManager.instance.runeRand[0].SetActive(false);
					BattleManager.instance.runeRand[1].SetActive(false);
					BattleManager.instance.runeRand[2].SetActive(false);
					BattleManager.instance.runeRand[3].SetActive(false);
					BattleManager.instance.runeRand[4].SetActive(false);
					if (BattleManager.instance.finalSkillTypeNum == 0) {
						// Range(0, 5) yields 0 to 4 with equal odds, and rune n shows runeRand[n];
						// a roll of 3 shows runeRand[3]. A finalSkillTypeNum outside 0 to 2 leaves
						// every rune hidden.
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 1) {
						// Type 1 draws a rune exactly as type 0 does.
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 2) {
						// Type 2 draws a rune exactly as types 0 and 1 do.
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					}
				} else if (BattleManager.instance.HeroRSPNum == 1) {
					
					// The same panel-and-rune steps as for HeroRSPNum 0.
					BattleManager.instance.finalSkill.SetActive(true);
					BattleManager.instance.FNSOn = 1;
					BattleManager.instance.runeRand[0].SetActive(false);
					BattleManager.instance.runeRand[1].SetActive(false);
					BattleManager.instance.runeRand[2].SetActive(false);
					BattleManager.instance.runeRand[3].SetActive(false);
					BattleManager.instance.runeRand[4].SetActive(false);
					if (BattleManager.instance.finalSkillTypeNum == 0) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 1) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 2) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					}
				} else if (BattleManager.instance.HeroRSPNum == 2) {
					
					// The same panel-and-rune steps as for HeroRSPNum 0 and 1.
					BattleManager.instance.finalSkill.SetActive(true);
					BattleManager.instance.FNSOn = 1;
					BattleManager.instance.runeRand[0].SetActive(false);
					BattleManager.instance.runeRand[1].SetActive(false);
					BattleManager.instance.runeRand[2].SetActive(false);
					BattleManager.instance.runeRand[3].SetActive(false);
					BattleManager.instance.runeRand[4].SetActive(false);
					if (BattleManager.instance.finalSkillTypeNum == 0) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 1) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					} else if (BattleManager.instance.finalSkillTypeNum == 2) {
						int rune = Random.Range(0, 5);
						if (rune == 0) {
							BattleManager.instance.runeRand[0].SetActive(true);
						} else if (rune == 1) {
							BattleManager.instance.runeRand[1].SetActive(true);
						} else if (rune == 2) {
							BattleManager.instance.runeRand[2].SetActive(true);
						} else if (rune == 3) {
							BattleManager.instance.runeRand[3].SetActive(true);
						} else if (rune >= 4) {
							BattleManager.instance.runeRand[4].SetActive(true);
						}
					}
				}
			}
		}

		else if (col.gameObject.tag=="Miss")
        {
			
			// A miss shows its label, hides the current enemy's three back objects and the shared
			// back objects, and then resets the turn after 0.3 s.
			BattleManager.instance.MissLabel.SetActive(true);
			if (GameManager.instance.FloorNum == 0)
			{
				// On floor 0 the enemy number is used directly as the slot index.
				int slot = BattleManager.instance.EnemyNum;
				
                BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);


			} else if (GameManager.instance.FloorNum == 1)
			{
				// Each floor subtracts its own offset from EnemyNum to get a slot into the three
				// back-object collections. The same slot indexes F, L and R, so all three must be
				// long enough, and a negative slot throws.
				int slot = BattleManager.instance.EnemyNum-1;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 2)
			{
				// Worked through: FloorNum 2 with EnemyNum 15 gives slot 3, so entry 3 of each
				// collection is hidden.
				int slot = BattleManager.instance.EnemyNum-12;
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 3)
			{
				// FloorNum 3 with EnemyNum 60 gives slot 5.
				int slot = BattleManager.instance.EnemyNum-55;
				
	
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 4)
			{
				// The offset here is 76, so EnemyNum 76 maps to slot 0.
				int slot = BattleManager.instance.EnemyNum-76;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 5)
			{
				// The offset here is 142, so EnemyNum 150 maps to slot 8.
				int slot = BattleManager.instance.EnemyNum-142;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 6)
			{
				// The offset here is 183; any EnemyNum below it would give a negative index.
				int slot = BattleManager.instance.EnemyNum-183;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 7)
			{
				// The offset here is 227, so EnemyNum 230 maps to slot 3.
				int slot = BattleManager.instance.EnemyNum-227;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 8)
			{
				// The offset here is 298, so EnemyNum 298 maps to slot 0.
				int slot = BattleManager.instance.EnemyNum-298;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}
			else if (GameManager.instance.FloorNum == 9)
			{
				// The offset here is 332, so EnemyNum 340 maps to slot 8.
				int slot = BattleManager.instance.EnemyNum-332;
				
				
				BattleManager.instance.EnemyBackChamF[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamL[slot].SetActive(false);
				BattleManager.instance.EnemyBackChamR[slot].SetActive(false);

			}

			// These run for every FloorNum, including values outside 0 to 9, which skip the
			// per-slot hiding above.
			BattleManager.instance.EnemyBackCham.SetActive(false);
			BattleManager.instance.HeroBackCham.SetActive(false);
			// This schedules the reset on this component rather than on BattleManager, so WaitForS
			// must stay public or private with this exact name.
			Invoke("WaitForS",0.3f);
		}





		
	}
	

	/// <summary>
	/// Prepares the next choice. It hides skill and dialog UI, shows one random battle dialog,
	/// restarts the timers, redraws both HP bars and stat labels, and ticks every turn counter down
	/// by one. It then schedules Gameover or ResultGame when a side has no HP left, and returns the
	/// hero's prompt and attack selector to their first option.
	/// </summary>
	public void WaitForS() {
		// Assumes heroskillSelect holds at least six entries.
		for (int i = 0; i < 6; i++) {
			BattleManager.instance.heroskillSelect[i].SetActive(false);
		}


		// Clears the enemy table roll so the next enemy choice does not read a stale value.
		BattleManager.instance.E_AttackType = 0;
		for (int i = 0; i < 7; i++) {
			BattleManager.instance.DialogBattle[i].SetActive(false);
		}
		// All seven dialogs were hidden above, and Range(0, 7) yields 0 to 6. Each value shows the
		// matching entry, so exactly one dialog is visible afterwards.
		BattleManager.instance.DialogBattleNum = Random.Range(0, 7);
		if (BattleManager.instance.DialogBattleNum == 0) {
			BattleManager.instance.DialogBattle[0].SetActive(true);
		} else if (BattleManager.instance.DialogBattleNum == 1) {
			BattleManager.instance.DialogBattle[1].SetActive(true);
		} else if (BattleManager.instance.DialogBattleNum == 2) {
			BattleManager.instance.DialogBattle[2].SetActive(true);
		} else if (BattleManager.instance.DialogBattleNum == 3) {
			BattleManager.instance.DialogBattle[3].SetActive(true);
		} else if (BattleManager.instance.DialogBattleNum == 4) {
			BattleManager.instance.DialogBattle[4].SetActive(true);
        } else if (BattleManager.instance.DialogBattleNum == 5)
        {
			BattleManager.instance.DialogBattle[5].SetActive(true);
		} else if (BattleManager.instance.DialogBattleNum == 6)
        {
			BattleManager.instance.DialogBattle[6].SetActive(true);
		}


		// The choice panel is shown again and the BattleR backdrop hidden, undoing what
		// OnTriggerEnter2D did.
		BattleManager.instance.Rsp.SetActive(true);
		BattleManager.instance.BattleR.SetActive(false); //배틀 리턴 배경
		BattleManager.instance.Chamx3[0].SetActive(false);
		BattleManager.instance.Chamx3[1].SetActive(false);

		//뭐낼지 유지 시간
		BattleManager.instance.RSPOn = 1;
		// The choice timer restarts at 10 s and is switched on. The other timers are switched off
		// with their delays reset to 5 s, and the fail timer to 30 s, so a later turn starts from
		// full time.
		BattleManager.instance.RSPTime_Delay = 10f;

		// CCCOn 0 switches the timer off before its delays are set back.
		BattleManager.instance.CCCOn = 0;
		BattleManager.instance.CCCTime_Delay = 5f;
		BattleManager.instance.CCCTimeFail_Delay = 30f;


		// FNSOn 0 undoes the flag the final-skill path sets in OnTriggerEnter2D.
		BattleManager.instance.FNSOn = 0;
		BattleManager.instance.FNSTime_Delay = 5f;
		

		BattleManager.instance.FNSOn2 = 0;
		BattleManager.instance.FNSTime_Delay2 = 5f;



		// Multiplying by 1f keeps this from becoming integer division. EnemyHp 30 of EnemyFullHp
		// 120 gives a fill of 0.25. A zero EnemyFullHp would give infinity or NaN rather than
		// throwing.
		BattleManager.instance.bMHpBar.fillAmount = BattleManager.instance.EnemyHp * 1f / BattleManager.instance.EnemyFullHp;



		// The same float division as the enemy bar: heroHp 45 of FullHp 60 gives 0.75.
		BattleManager.instance.bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;

		// Shows current over maximum, for example "30 / 120".
		BattleManager.instance.bMHpLabel.text = BattleManager.instance.EnemyHp + " / " + BattleManager.instance.EnemyFullHp;
		BattleManager.instance.bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;


		//턴 지나면 내 방어력 감소
		if (BattleManager.instance.H_defCountNum <= 1) {
			// A counter at 1 or below ends the hero defence buff: it is set to 0, its icon hidden
			// and heroDEFInB cleared. A counter of 3 instead drops to 2 in the branch below, so a
			// counter of n lasts n resets.
			BattleManager.instance.H_defCountNum = 0;
			BattleManager.instance.SkillIcon[0].SetActive(false);

			BattleManager.instance.defLabel.text = "" + BattleManager.instance.H_defCountNum;

			BattleManager.instance.heroDEFInB = 0f;
		} else if (BattleManager.instance.H_defCountNum > 1) {
			// Only the count drops here; heroDEFInB keeps its value until the count runs out.
			BattleManager.instance.H_defCountNum--;

			BattleManager.instance.defLabel.text = "" + BattleManager.instance.H_defCountNum;

		}

		//턴 지나면 내 공격력 감소
		if (BattleManager.instance.H_atkCountNum <= 1) {
			// The hero attack buff expires the same way, clearing heroATKInB and hiding
			// SkillIcon[1].
			BattleManager.instance.H_atkCountNum = 0;
			BattleManager.instance.SkillIcon[1].SetActive(false);

			BattleManager.instance.heroATKInB = 0f;
			BattleManager.instance.atkLabel.text = "" + BattleManager.instance.H_atkCountNum;

		} else if (BattleManager.instance.H_atkCountNum > 1) {
			// At 2 or more the count drops by one and heroATKInB is kept.
			BattleManager.instance.H_atkCountNum--;

			BattleManager.instance.atkLabel.text = "" + BattleManager.instance.H_atkCountNum;
		}
		//아이콘 떠 있음
		BattleManager.instance.atkLabel.text = "" + BattleManager.instance.H_atkCountNum;
		// Both labels are written again after the branches, so they always end up showing the
		// final counts.
		BattleManager.instance.defLabel.text = "" + BattleManager.instance.H_defCountNum;

		//턴 지나면 적 방어력 감소
		if (BattleManager.instance.E_defCountNum <= 1) {
			// The enemy defence buff expires at 1 or below, clearing EnemyDEFInB. That clearing is
			// what lets the enemy choice code see "no buff" on a later turn.
			BattleManager.instance.E_defCountNum = 0;
			BattleManager.instance.SkillIcon[2].SetActive(false);
			BattleManager.instance.E_defLabel.text = "" + BattleManager.instance.E_defCountNum;
			BattleManager.instance.EnemyDEFInB = 0f;
		} else if (BattleManager.instance.E_defCountNum > 1) {
			// At 2 or more only the count drops; the buff value stays.
			BattleManager.instance.E_defCountNum--;
			BattleManager.instance.E_defLabel.text = "" + BattleManager.instance.E_defCountNum;
		}

		//턴 지나면 적 공격력 감소
		if (BattleManager.instance.E_atkCountNum <= 1) {
			// The enemy attack buff expires the same way, clearing EnemyATKInB and hiding
			// SkillIcon[3].
			BattleManager.instance.E_atkCountNum = 0;
			BattleManager.instance.SkillIcon[3].SetActive(false);
			BattleManager.instance.EnemyATKInB = 0f;
			BattleManager.instance.E_atkLabel.text = "" + BattleManager.instance.E_atkCountNum;
		} else if (BattleManager.instance.E_atkCountNum > 1) {
			// At 2 or more only the count drops.
			BattleManager.instance.E_atkCountNum--;
			BattleManager.instance.E_atkLabel.text = "" + BattleManager.instance.E_atkCountNum;
		}
		//아이콘 떠 있음
		BattleManager.instance.E_atkLabel.text = "" + BattleManager.instance.E_atkCountNum;
		// Both enemy labels are rewritten after the branches, as for the hero.
		BattleManager.instance.E_defLabel.text = "" + BattleManager.instance.E_defCountNum;



		//턴 지날 때마다 방어력 수치 새로고침
		int heroDef = GameManager.instance.totalDef + (int)(BattleManager.instance.heroDEFInB + 0.5f);
		// heroDef above adds the buff rounded half up for non-negative values: heroDEFInB 2.5 adds
		// 3 and 2.4 adds 2. With totalDef 10 and a buff of 2.5 the label reads 13.
		BattleManager.instance.bHeroDfnLabel.text = "" + heroDef;
		// Attack uses the same rounding: totalAtk 8 with heroATKInB 1.6 gives 10.
		int heroAtk = GameManager.instance.totalAtk + (int)(BattleManager.instance.heroATKInB + 0.5f);
		BattleManager.instance.bHeroAtkLabel.text = "" + heroAtk;

		//파워업 주의문구 활성화
		if (BattleManager.instance.heroATKInB > 0f) {
			// The warning object follows the hero attack buff. A negative heroATKInB matches
			// neither branch and leaves it as it was.
			BattleManager.instance.PowerUpObj.SetActive(true);
		} else if (BattleManager.instance.heroATKInB == 0f) {
			BattleManager.instance.PowerUpObj.SetActive(false);
		}


		// The enemy values use the same half-up rounding on the base stat plus the buff.
		int enemyDef = BattleManager.instance.EnemyDfn + (int)(BattleManager.instance.EnemyDEFInB + 0.5f);
		BattleManager.instance.bMDfnLabel.text = "" + enemyDef;
		int enemyAtk = BattleManager.instance.EnemyAtk + (int)(BattleManager.instance.EnemyATKInB + 0.5f);
		BattleManager.instance.bMAtkLabel.text = "" + enemyAtk;


		//필살기(스킬게이지 100%)
		BattleManager.instance.f_skillBar.fillAmount = BattleManager.instance.f_skillGage * 1f / BattleManager.instance.f_Full_skillGage;
		// Both gauges draw as a fraction of their full value. A monster gauge of 7 with a full
		// value of 10 fills 0.7 of the bar.
		BattleManager.instance.f_MskillBar.fillAmount = BattleManager.instance.f_MskillGage * 1f / BattleManager.instance.f_Full_MskillGage;
		// Only exactly 10 unlocks the hero's skill and its effect. A value above 10 matches
		// neither branch, and the previous state stays.
		if (BattleManager.instance.f_skillGage == 10f) {
			BattleManager.instance.skillBlock.SetActive(false);
			BattleManager.instance.FinalEffect2[0].SetActive(true);
		} else if (BattleManager.instance.f_skillGage < 10f) {
			BattleManager.instance.skillBlock.SetActive(true);
			BattleManager.instance.FinalEffect2[0].SetActive(false);
		}
		// The monster gauge effect follows the same exact-10 rule that also gates the enemy's
		// MonsterFChoice2 choices.
		if (BattleManager.instance.f_MskillGage == 10f) {
			BattleManager.instance.FinalEffect2[1].SetActive(true);
		} else if (BattleManager.instance.f_MskillGage < 10f) {
			BattleManager.instance.FinalEffect2[1].SetActive(false);
		}

		// Closes the final-skill panel and zeroes its three sums, so each use of the final skill
		// starts from nothing.
		BattleManager.instance.finalSkill.SetActive(false);
		BattleManager.instance.finalSkillSumNum1 = 0;
		BattleManager.instance.finalSkillSumNum2 = 0;
		BattleManager.instance.finalSkillSumNum3 = 0;
		
		// finalSkillTypeNum 0, 1 and 2 each show the first object of their own group (attack,
		// volcano, heal) and hide the other groups' first object. Only the chosen group's entries
		// 1 to 3 are hidden; other values change none of them.
		if (BattleManager.instance.finalSkillTypeNum == 0) {
			BattleManager.instance.finalAttackObj[0].SetActive(true);
			BattleManager.instance.volcanoObj[0].SetActive(false);
			BattleManager.instance.healObj[0].SetActive(false);

			BattleManager.instance.finalAttackObj[1].SetActive(false);
			BattleManager.instance.finalAttackObj[2].SetActive(false);
			BattleManager.instance.finalAttackObj[3].SetActive(false);
		} else if (BattleManager.instance.finalSkillTypeNum == 1) {
			BattleManager.instance.finalAttackObj[0].SetActive(false);
			BattleManager.instance.volcanoObj[0].SetActive(true);
			BattleManager.instance.healObj[0].SetActive(false);

			BattleManager.instance.volcanoObj[1].SetActive(false);
			BattleManager.instance.volcanoObj[2].SetActive(false);
			BattleManager.instance.volcanoObj[3].SetActive(false);
		} else if (BattleManager.instance.finalSkillTypeNum == 2) {
			BattleManager.instance.finalAttackObj[0].SetActive(false);
			BattleManager.instance.volcanoObj[0].SetActive(false);
			BattleManager.instance.healObj[0].SetActive(true);

			BattleManager.instance.healObj[1].SetActive(false);
			BattleManager.instance.healObj[2].SetActive(false);
			BattleManager.instance.healObj[3].SetActive(false);
		}

		//몬스터 선제거부 이펙트 삭제
		if (BattleManager.instance.MonsterAtkCancel <= 1) {
			// The same countdown pattern as the buffs: at 1 or below the effect ends and its icon
			// is hidden, and above 1 the count drops and its label is updated.
			BattleManager.instance.SkillIcon[4].SetActive(false);
			BattleManager.instance.MonsterAtkCancel = 0;
		} else if (BattleManager.instance.MonsterAtkCancel > 1) {
			BattleManager.instance.MonsterAtkCancel--;
			BattleManager.instance.E_QuestionLabel.text = "" + BattleManager.instance.MonsterAtkCancel;
		}
		//반사 지속시간
		if (BattleManager.instance.MonsterReflect <= 1) {
			// Reflection ends at 1 or below and its icon, SkillIcon[5], is hidden.
			BattleManager.instance.MonsterReflect = 0;
			
			BattleManager.instance.SkillIcon[5].SetActive(false);
		} else if (BattleManager.instance.MonsterReflect > 1) {
			BattleManager.instance.MonsterReflect--;
			

			BattleManager.instance.E_QuestionLabel2.text = "" + BattleManager.instance.MonsterReflect;
		}
		//필살취소 이펙트 삭제
		if (BattleManager.instance.MonsterFinalCancel <= 1) {
			// When the final-skill cancel ends, its block item is hidden as well as its icon.
			BattleManager.instance.MonsterFinalCancel = 0;
			BattleManager.instance.SkillIcon[6].SetActive(false);
			BattleManager.instance.FinalBlockItem2.SetActive(false);
		} else if (BattleManager.instance.MonsterFinalCancel > 1) {
			BattleManager.instance.MonsterFinalCancel--;
			BattleManager.instance.E_QuestionLabel3.text = "" + BattleManager.instance.MonsterFinalCancel;
			BattleManager.instance.FinalBlockItem2.SetActive(true);
			// While the cancel is still running, the block item is shown and the animator is sent
			// the FinalCancel trigger on every reset. MonsterFinalEffect needs an Animator
			// component, or GetComponent returns null and this line throws.
			BattleManager.instance.MonsterFinalEffect.GetComponent<Animator>().SetTrigger("FinalCancel");
		}

		//피흡 지속시간
		if (BattleManager.instance.MonsterBloodAbsorb <= 1) {
			// Blood absorption counts down the same way, hiding SkillIcon[7] when it ends.
			BattleManager.instance.MonsterBloodAbsorb = 0;
			BattleManager.instance.SkillIcon[7].SetActive(false);
		} else if (BattleManager.instance.MonsterBloodAbsorb > 1) {
			BattleManager.instance.MonsterBloodAbsorb--;
			BattleManager.instance.E_QuestionLabel4.text = "" + BattleManager.instance.MonsterBloodAbsorb;
		}

		// A defeat is only scheduled after 0.2 s, so the rest of this reset still runs first. If
		// both sides are at 0 or below, both Gameover and ResultGame are scheduled.
		if (GameManager.instance.heroHp <= 0) {
			BattleManager.instance.Invoke ("Gameover", 0.2f);
		}
		if (BattleManager.instance.EnemyHp <= 0) {

			// EnemyListNum picks which enemy plays its Dead animation; that object needs an
			// Animator.
			BattleManager.instance.EnemyNumB[BattleManager.instance.EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");

			BattleManager.instance.Invoke ("ResultGame", 0.2f);
		}

		// mLanguage 0 to 3 each set the prompt in one language. Any other value leaves the
		// previous text in place.
		if (MainScene.instance.mLanguage == 0) {
			BattleManager.instance.heroDialog.text = "뭘 내야할까?";
		} else if (MainScene.instance.mLanguage == 1) {
			BattleManager.instance.heroDialog.text = "What should I show?";
		} else if (MainScene.instance.mLanguage == 2) {
			BattleManager.instance.heroDialog.text = "どれを出そうか？";
		} else if (MainScene.instance.mLanguage == 3) {
			BattleManager.instance.heroDialog.text = "该要出什么？";
		}
		// Resetting heroDialogNum to 0 makes HeroSpearAttackCham the default for the next
		// AttackType 1 contact.
		BattleManager.instance.heroDialogNum = 0;
		BattleManager.instance.SkillWindow.SetActive(false);

		// AttackType 0 is the default choice, and only its marker, AtkTypeObj[0], is shown. A
		// BEnemy contact before the player changes it therefore starts HeroRockAttack.
		BattleManager.instance.AttackType = 0;
		BattleManager.instance.AtkTypeObj[0].SetActive(true);
		BattleManager.instance.AtkTypeObj[1].SetActive(false);
		BattleManager.instance.AtkTypeObj[2].SetActive(false);
	}

	void Update () {
	
	}
}
