/*
 * Resolves the hero's skill moves, the monster's buffs and special moves, and the start of both
 * sides' finishing attacks in a turn-based battle, changing shared HP, attack and defence values
 * and their labels and bars. Each move sets an Animator trigger and updates the stats. It then
 * uses Invoke by method name to schedule label pop-ups and the next step: FirstRSP for a new
 * round, ResultGame when enemy HP reaches zero, or DrawEnemyAttackSissor in the non-Cham hero
 * variants. Hero skills drain f_skillGage, and beam and blood hits fill the monster's
 * f_MskillGage. MonsterFChoice and MonsterFChoice2 set counters such as MonsterReflect, which the
 * hero moves test with >= 1.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour
{
	/// <summary>
	/// Beam strike for 1.3 times the hero's attack plus buff, minus the enemy's defence plus buff,
	/// then hands control to FirstRSP or ResultGame.
	/// </summary>
	public void HeroBeamAtkCham()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Paper");
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		
		// (int)(x + 0.5f) rounds a non-negative buff half up. Example: totalAtk 20 with no buff
		// gives round(26) = 26, and minus EnemyDfn 5 that is 21 damage.
		int damNum = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f))*1.3f) - EnemyDfn - (int)(EnemyDEFInB + 0.5f);
		
		// An active attack-cancel counter zeroes the hit before the floor below, so the label
		// shows 0.
		if(MonsterAtkCancel >= 1)
		{
			damNum = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		//최소 데미지는 0이 되도록 설정.
		if(damNum <= 0)
		{			
			damNum = 0;
		}
		
		// Reflect only schedules HeroDamLabel2 and plays the effect; the enemy's HP is still
		// reduced by damNum below.
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabel2", 1.2f);
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");								
		}		
		
		enemyDamNum.text = "" + damNum;
		
		// HP is not clamped at zero here, so the HP label can show a negative value on a killing
		// blow.
		EnemyHp = EnemyHp - damNum;
		
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;
		// Displayed defence and attack are base plus rounded buff, the same sum the damage formula
		// uses.
		int tempEnemyDfn = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
		bMDfnLabel.text =  "" + tempEnemyDfn;
		int tempEnemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
		bMAtkLabel.text =  "" + tempEnemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1.0f / EnemyFullHp;
		
		// The monster gauge fills by one per hit and is held at 10, while the bar divides by
		// f_Full_MskillGage.
		f_MskillGage += 1;	
		if(f_MskillGage >= 10)
		{
			f_MskillGage = 10;
		}	
		
		f_MskillBar.fillAmount = f_MskillGage * 1.0f / f_Full_MskillGage;		
		
		// A beam costs one hero gauge point, with a floor of 0.
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		Invoke("EnemyDamLabel", 0.6f);		
		
		// For integer HP these two branches cover every case, so exactly one follow-up is
		// scheduled 1.2 seconds out, after the 0.6-second damage label.
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			Invoke("FirstRSP", 1.2f);		
		}		
	}	
	
	/// <summary>
	/// Blood strike: the same formula as the beam at 3.0 times, paid for with a tenth of the hero's
	/// full HP and three gauge points.
	/// </summary>
	public void HeroBloodAtkCham()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Blood");
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		
		// Example: totalAtk 20 with no buff gives 60, and minus EnemyDfn 5 that is 55.
		int damNum = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f))*3.0f) - EnemyDfn - (int)(EnemyDEFInB + 0.5f);		
		
		if(MonsterAtkCancel >= 1)
		{
			damNum = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damNum <= 0)
		{			
			damNum = 0;
		}
		
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabel2", 1.2f);
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");			
		}		
		// This move writes its number to enemyDamNum9, which the EnemyDamLabelBlood call below
		// pops up, not to the beam's label.
		enemyDamNum9.text = "" + damNum;
		
		EnemyHp = EnemyHp - damNum;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;
		
		int tempEnemyDfn = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
		bMDfnLabel.text =  "" + tempEnemyDfn;
		
		int tempEnemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
		bMAtkLabel.text =  "" + tempEnemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1.0f / EnemyFullHp;
		
		f_MskillGage += 1;	
		if(f_MskillGage >= 10)
		{
			f_MskillGage = 10;
		}	
		
		f_MskillBar.fillAmount = f_MskillGage * 1.0f / f_Full_MskillGage;
		
		// Blood drains three gauge points, where the other hero skills drain one.
		f_skillGage -= 3;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		Invoke("EnemyDamLabelBlood", 0.6f);
		
		
		// The HP cost is taken even when the hit is cancelled. Example: FullHp 120 costs 12.
		int bloodCost = (int)Mathf.Round(GameManager.instance.FullHp * 0.1f);		
		
		GameManager.instance.heroHp -= bloodCost;			
		heroDamNum.text = "" + bloodCost;
		
		Invoke("HeroDamLabel", 0.7f);

					
		// Hero HP is not floored here, and this method checks only the enemy's HP afterwards.
		bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1.0f / GameManager.instance.FullHp;			
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			Invoke("FirstRSP", 1.2f);		
		}		
	}	
	
	/// <summary>
	/// Defence buff: sets heroDEFInB equal to the hero's defence, so the shown defence doubles, and
	/// starts a two-step counter.
	/// </summary>
	public void HeroDefendCham()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Defend");
		
		// Example: totalDef 7 gives heroDEFInB 7, and the label below shows 7 + 7 = 14.
		heroDEFInB = Mathf.Round(GameManager.instance.totalDef);
		H_defCountNum = 2;
		defLabel.text = "" + H_defCountNum;
		heroHealNum.text = "" + heroDEFInB;		
		
		int tempHeroDfn = GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f);
		bHeroDfnLabel.text =  "" + tempHeroDfn;
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		// SkillIcon[0] marks the hero defence buff; [1] is the hero attack buff and [2]/[3] are
		// the monster's buffs.
		SkillIcon[0].SetActive(true);
		Invoke("HeroHealLabel", 0.6f);
		
		// The enemy's HP is not changed by this move, but the check still routes to ResultGame if
		// it is already at zero.
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			Invoke("FirstRSP", 1.2f);		
		}
				
	}
	
	/// <summary>
	/// Attack buff, the same as HeroDefendCham but on totalAtk: heroATKInB becomes the rounded
	/// attack, which the beam, blood and heal formulas add in.
	/// </summary>
	public void HeroAttackCham()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Attack");
		
		heroATKInB = Mathf.Round(GameManager.instance.totalAtk);
		H_atkCountNum = 2;
		atkLabel.text = "" + H_atkCountNum;
		heroAtkNum.text = "" + heroATKInB;
		
		int tempHeroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f);
		bHeroAtkLabel.text =  "" + tempHeroAtk;
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		SkillIcon[1].SetActive(true);
		Invoke("HeroAtkLabel", 0.6f);
		
		// PowerUpObj stays active after this call, and HeroDamLabel1Normal also turns it on when a
		// buffed hero is hit.
		PowerUpObj.SetActive(true);
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			Invoke("FirstRSP", 1.2f);		
		}
				
	}
	
	/// <summary>
	/// Heal for 0.7 times attack plus buff, capped at full HP. Example: totalAtk 20 with no buff
	/// heals 14.
	/// </summary>
	public void HeroHealMasicCham()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Heal");
		int healNum = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f))*0.7f);		
		
		
		// The label takes the amount before the cap, so at 95/100 HP it shows 14 while HP rises
		// only to 100.
		heroFinalHealNum.text = "" + healNum;	
		
		GameManager.instance.heroHp += healNum;
		
		//Hp가 최대 Hp값보다 높을 경우 최대체력으로..
		if(GameManager.instance.heroHp >= GameManager.instance.FullHp)
		{
			GameManager.instance.heroHp = GameManager.instance.FullHp;	
		}
		
		// Invoke with a zero delay still goes through Unity's scheduler by name rather than
		// calling the method inline.
		Invoke("HeroFinalHealLabel", 0.0f);
		
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1.0f / GameManager.instance.FullHp;			
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			Invoke("FirstRSP", 1.2f);		
		}
				
	}	
	
	
	/// <summary>
	/// Same effect as HeroDefendCham, but if the enemy survives it starts the enemy's attack
	/// through DrawEnemyAttackSissor instead of scheduling FirstRSP.
	/// </summary>
	public void HeroDefend()
	{		
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Defend");

		heroDEFInB = Mathf.Round(GameManager.instance.totalDef);			
		
		H_defCountNum = 2;
		defLabel.text = "" + H_defCountNum;
		heroHealNum.text = "" + heroDEFInB;		
		
		int tempHeroDfn = GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f);
		bHeroDfnLabel.text =  "" + tempHeroDfn;
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		
		SkillIcon[0].SetActive(true);
		Invoke("HeroHealLabel", 0.6f);
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			// Called directly, not through Invoke, so the enemy's attack begins in the same frame
			// as the hero's defend animation.
			DrawEnemyAttackSissor();
		}
		
	}
	
	/// <summary>
	/// Same effect as HeroAttackCham, with the enemy's attack following through
	/// DrawEnemyAttackSissor.
	/// </summary>
	public void HeroAttack()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Attack");

		heroATKInB = Mathf.Round(GameManager.instance.totalAtk);	
		H_atkCountNum = 2;
		atkLabel.text = "" + H_atkCountNum;
		heroAtkNum.text = "" + heroATKInB;
		
		int tempHeroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f);
		bHeroAtkLabel.text =  "" + tempHeroAtk;
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		SkillIcon[1].SetActive(true);
		Invoke("HeroAtkLabel", 0.6f);
		
		PowerUpObj.SetActive(true);
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			DrawEnemyAttackSissor();
		}
		
	}
	
	/// <summary>
	/// Same heal as HeroHealMasicCham, with the enemy's attack following through
	/// DrawEnemyAttackSissor.
	/// </summary>
	public void HeroHealMasic()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("Heal");
		
		int healNum = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f))*0.7f);
		
		
		heroFinalHealNum.text = "" + healNum;	
		
		GameManager.instance.heroHp += healNum;
		
		//Hp가 최대 Hp값보다 높을 경우 최대체력으로..
		if(GameManager.instance.heroHp >= GameManager.instance.FullHp)
		{
			GameManager.instance.heroHp = GameManager.instance.FullHp;	
		}
		
		Invoke("HeroFinalHealLabel", 0.0f);
		
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1.0f / GameManager.instance.FullHp;			
		
		//스킬 사용시에도 스킬게이지 1 줄임
		f_skillGage -= 1;
		if(f_skillGage <= 0)
		{
			f_skillGage = 0;
		}
		
		f_skillBar.fillAmount = f_skillGage * 1.0f / f_Full_skillGage;			
		
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		else if(EnemyHp >= 1)
		{
			DrawEnemyAttackSissor();
		}
		
	}
	
	/// <summary>
	/// Monster defence buff, the counterpart of the hero's: EnemyDEFInB becomes the enemy's
	/// defence, with a floor of 1.
	/// </summary>
	public void MonsterDefend()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Defend");

		float defence = EnemyDfn;
		// The floor gives a monster with 0 defence a buff of 1, so the move always raises its
		// shown defence.
		if(defence <= 1)
		{
			defence = 1;
		}
		EnemyDEFInB = Mathf.Round(defence);
		E_defCountNum = 2;
		E_defLabel.text = "" + E_defCountNum;
		enemyHealNum.text = "" + EnemyDEFInB;	
		
		int tempEnemyDfn = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
		bMDfnLabel.text =  "" + tempEnemyDfn;
		
		SkillIcon[2].SetActive(true);
		Invoke("EnemyHealLabel", 0.6f);		
		
		// Scheduled without an HP check, because this move deals no damage.
		Invoke("FirstRSP", 1.2f);	
	}
	
	/// <summary>
	/// Monster attack buff: EnemyATKInB becomes the enemy's attack, with no floor, so a 0-attack
	/// monster gains nothing.
	/// </summary>
	public void MonsterAttackUp()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("PowerUp");

		EnemyATKInB = Mathf.Round(EnemyAtk);
		E_atkCountNum = 2;
		E_atkLabel.text = "" + E_atkCountNum;
		enemyAtkNum.text = "" + EnemyATKInB;
		
		int tempEnemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
		bMAtkLabel.text =  "" + tempEnemyAtk;
		
		SkillIcon[3].SetActive(true);
		Invoke("EnemyAtkLabel", 0.6f);
		
		Invoke("FirstRSP", 1.2f);	
	}
	
	/// <summary>
	/// Chooses the monster's special move by EnemyType. Random.Range(int, int) excludes its upper
	/// bound, so (0,5) yields 0 to 4 and (0,6) yields 0 to 5.
	/// </summary>
	public void MonsterFChoice()
	{
		if(EnemyType == 0)
		{
			int roll = Random.Range(0,5);
			
			//최종기 3/5
			if(roll <= 2)
			{
				// This branch does not reset f_MskillGage; the hit method the attack schedules
				// handles that.
				Invoke("FinalMonsterAttack", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//반사 1/5
			else if(roll == 3)
			{
				// The counters set here (3 for reflect and attack cancel, 4 for final cancel and
				// blood absorb) are tested with >= 1 by the hero moves and hit methods.
				MonsterReflect = 3;
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//상처치료 1/5
			else if(roll >= 4)
			{
				MonsterBloodAbsorb = 4;
				E_QuestionLabel4.text = "" + MonsterBloodAbsorb;
				SkillIcon[7].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}
		else if(EnemyType == 1)
		{
			// Type 1: attack cancel on 0 to 2 (3/6), a finishing attack on 3 (1/6), blood absorb
			// on 4 and 5 (2/6).
			int roll = Random.Range(0,6);
			
			//공격취소
			if(roll <= 2)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);		
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//최종기 1/6
			else if(roll == 3)
			{
				Invoke("FinalMonsterAttackNormal", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//상처치료
			else if(roll >= 4)
			{
				MonsterBloodAbsorb = 4;
				E_QuestionLabel4.text = "" + MonsterBloodAbsorb;
				SkillIcon[7].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}		
		else if(EnemyType == 2)
		{
			// Type 2 never attacks: reflect on 0 to 1, final cancel on 2 to 3, attack cancel on 4
			// to 5, each 2/6.
			int roll = Random.Range(0,6);
			
			if(roll <= 1)
			{
				MonsterReflect = 3;		
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			else if(roll == 2 || roll == 3)
			{
				MonsterFinalCancel = 4;		
				E_QuestionLabel3.text = "" + MonsterFinalCancel;
				SkillIcon[6].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//공격취소
			else if(roll >= 4)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}		
		else if(EnemyType == 3)
		{
			// Type 3: final cancel 2/6, a finishing attack 1/6, attack cancel 1/6, reflect 2/6.
			int roll = Random.Range(0,6);
			if(roll <= 1)
			{
				MonsterFinalCancel = 4;
				E_QuestionLabel3.text = "" + MonsterFinalCancel;
				SkillIcon[6].SetActive(true);		
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//최종기 1/6
			else if(roll == 2)
			{
				Invoke("FinalMonsterAttack", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//공격취소 1/6
			else if(roll == 3)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			else if(roll >= 4)
			{
				MonsterReflect = 3;
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}
		
		// Reached by every non-attack branch and by any EnemyType outside 0 to 3. The 2-second
		// delay lets the "Random" animation play first.
		Invoke("FirstRSP", 2.0f);	
	}
	
	/// <summary>
	/// The same table as MonsterFChoice, except that type 3's finishing attack uses
	/// FinalMonsterAttackNormal.
	/// </summary>
	public void MonsterFChoice2()
	{
		if(EnemyType == 0)
		{
			int roll = Random.Range(0,5);
			
			//최종기 3/5
			if(roll <= 2)
			{
				// Type 0 still uses FinalMonsterAttack here, which schedules HeroDamLabel1 rather
				// than HeroDamLabel1Normal.
				Invoke("FinalMonsterAttack", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//반사 1/5
			else if(roll == 3)
			{
				MonsterReflect = 3;
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//상처치료 1/5
			else if(roll >= 4)
			{
				MonsterBloodAbsorb = 4;
				E_QuestionLabel4.text = "" + MonsterBloodAbsorb;
				SkillIcon[7].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}
		else if(EnemyType == 1)
		{
			int roll = Random.Range(0,6);
			
			//공격취소
			if(roll <= 2)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);		
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//최종기 1/6
			else if(roll == 3)
			{
				Invoke("FinalMonsterAttackNormal", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//상처치료
			else if(roll >= 4)
			{
				MonsterBloodAbsorb = 4;
				E_QuestionLabel4.text = "" + MonsterBloodAbsorb;
				SkillIcon[7].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}		
		else if(EnemyType == 2)
		{
			int roll = Random.Range(0,6);
			
			if(roll <= 1)
			{
				MonsterReflect = 3;		
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			else if(roll == 2 || roll == 3)
			{
				MonsterFinalCancel = 4;		
				E_QuestionLabel3.text = "" + MonsterFinalCancel;
				SkillIcon[6].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//공격취소
			else if(roll >= 4)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);	
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}		
		else if(EnemyType == 3)
		{
			int roll = Random.Range(0,6);
			if(roll <= 1)
			{
				MonsterFinalCancel = 4;
				E_QuestionLabel3.text = "" + MonsterFinalCancel;
				SkillIcon[6].SetActive(true);		
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			//최종기 1/6
			else if(roll == 2)
			{
				Invoke("FinalMonsterAttackNormal", 0.0f);
				// The attack starts the next round itself, after its hit.
				return;
			}
			//공격취소 1/6
			else if(roll == 3)
			{
				MonsterAtkCancel = 3;
				E_QuestionLabel.text = "" + MonsterAtkCancel;
				SkillIcon[4].SetActive(true);
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
			else if(roll >= 4)
			{
				MonsterReflect = 3;
				E_QuestionLabel2.text = "" + MonsterReflect;
				SkillIcon[5].SetActive(true);						
				EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Random");
				
				f_MskillGage = 0;
			}
		}
		
		Invoke("FirstRSP", 2.0f);	
	}		
	
	/// <summary>
	/// Only shows the finishing-skill selection object; the HeroFinalAttack methods carry out the
	/// choice.
	/// </summary>
	public void HeroFinalSelect()
	{
		finalSkill.SetActive(true);
	}
	
	/// <summary>
	/// The hit lands through HeroDamLabel1 at 2.2 seconds, and the next round starts 0.2 seconds
	/// later.
	/// </summary>
	public void FinalMonsterAttack()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("FinalAttack");
		
		Invoke("HeroDamLabel1", 2.2f);
		Invoke("FirstRSP", 2.4f);	          		
	}
	
	/// <summary>
	/// The same timing as FinalMonsterAttack, but the hit is resolved by HeroDamLabel1Normal below.
	/// </summary>
	public void FinalMonsterAttackNormal()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("FinalAttack");
		
		Invoke("HeroDamLabel1Normal", 2.2f);
		Invoke("FirstRSP", 2.4f);	          		
	}	
	
	
	/// <summary>
	/// Starts the first finishing attack and resets the attack-type and sum state. Unlike the _Win
	/// variants, it schedules no next round itself.
	/// </summary>
	public void HeroFinalAttack()
	{
		// In tutorial step 1, this swaps tutorial prompt 15 for prompt 18.
		if(GameManager.instance.tutorialNum == 1)
		{
			tutoLabel[15].SetActive(false);
			tutoLabel[18].SetActive(true);
		}	
		
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_01");
		// Icon 0 is shown and icons 2 and 3 hidden; index 1 and finalAttackObj[0] are left as they
		// are.
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;		
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		finalAttackObj[1].SetActive(false);
		finalAttackObj[2].SetActive(false);
		finalAttackObj[3].SetActive(false);	
		
		// A reflected finishing attack hurts the hero only after the long animation, at 9 seconds.
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabelFinal", 9.0f);		
		}
	}
	
	/// <summary>
	/// Second finishing attack, with volcanoObj hidden and the reflect label at 10 seconds.
	/// </summary>
	public void HeroFinalAttack2()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_02");
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;		
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		volcanoObj[1].SetActive(false);
		volcanoObj[2].SetActive(false);
		volcanoObj[3].SetActive(false);	
		
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabelFinal2", 10.0f);		
		}		
	}
	
	/// <summary>
	/// Third finishing attack hides healObj and has no reflect check.
	/// </summary>
	public void HeroFinalAttack3()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_03");
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;			
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		healObj[1].SetActive(false);
		healObj[2].SetActive(false);
		healObj[3].SetActive(false);
	}	
	
	/// <summary>
	/// Like HeroFinalAttack, but the reflect label comes at 8.5 seconds and the next round at 9, so
	/// the reflected hit lands first.
	/// </summary>
	public void HeroFinalAttack_Win()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_01");
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;		
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		finalAttackObj[1].SetActive(false);
		finalAttackObj[2].SetActive(false);
		finalAttackObj[3].SetActive(false);	
		
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabelFinal", 8.5f);		
		}				
		
		Invoke("FirstRSP", 9.0f);	          
		
	}
	
	/// <summary>
	/// The _Win form of the second finishing attack: reflect at 9.5 seconds, then the next round at
	/// 10.
	/// </summary>
	public void HeroFinalAttack2_Win()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_02");
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;		
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		volcanoObj[1].SetActive(false);
		volcanoObj[2].SetActive(false);
		volcanoObj[3].SetActive(false);	
		
		if(MonsterReflect >= 1)
		{
			Invoke("HeroDamLabelFinal2", 9.5f);		
		}						
		Invoke("FirstRSP", 10.0f);	
	}
	
	/// <summary>
	/// The _Win form of the third finishing attack, with no reflect, so only the next round is
	/// scheduled, at 7.5 seconds.
	/// </summary>
	public void HeroFinalAttack3_Win()
	{
		HeroAttackMotion.GetComponent<Animator>().SetTrigger("FinalAttack_03");
		FinalEffect2[0].SetActive(false);
		AttackTypeIcones[0].SetActive(true);
		AttackTypeIcones[2].SetActive(false);
		AttackTypeIcones[3].SetActive(false);
		AttackType = 0;			
		finalSkillSumNum1 = 0;
		finalSkillSumNum2 = 0;
		finalSkillSumNum3 = 0;
		healObj[1].SetActive(false);
		healObj[2].SetActive(false);
		healObj[3].SetActive(false);			
		Invoke("FirstRSP", 7.5f);
	}	
	
	
	/// <summary>
	/// Lands the monster's finishing hit on the hero, picks a shock animation from the hero's
	/// active buffs, and applies blood absorb.
	/// </summary>
	public void HeroDamLabel1Normal()
	{	
		
		// Attack buff first: with both buffs the result is ShockBoth, attack only gives
		// ShockAttack, defence only gives ShockDefend, and none gives plain Shock.
		if(heroATKInB > 0)
		{
			if(heroATKInB > 0 && heroDEFInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if(heroATKInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockAttack");
			}				
		}
		else if(heroDEFInB > 0)
		{
			if(heroATKInB > 0 && heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if(heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
			}								
		}
		else
		{
			HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
		}
					
		// The hit is the enemy's attack plus its buff cast to int, which drops any fraction
		// without the +0.5 used elsewhere. Example: EnemyAtk 12 with buff 12 deals 24.
		int damage = EnemyAtk + (int)EnemyATKInB;
		
		if(damage <= 0)
		{			
			damage = 0;
		}				
		
		heroDamNum.text = "" + damage;
		// Hero HP is not floored or checked for defeat in this method.
		GameManager.instance.heroHp -= damage;												
		
		Invoke("HeroDamLabel", 0.0f);		
		
		// Blood absorb heals the enemy by the full hit, with no cap at EnemyFullHp.
		if(MonsterBloodAbsorb >= 1)
		{
			EnemyHp = EnemyHp + damage;
			Invoke("EnemyHealLabel2", 1.0f);	
			enemyHealNum2.text = "" + damage;	
			Invoke("HeroBloodAni", 0.0f);	
		}
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;
		
		int tempHeroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f);
		bHeroAtkLabel.text =  "" + tempHeroAtk;		
		
		int tempHeroDfn = GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f);
		bHeroDfnLabel.text =  "" + tempHeroDfn;
		
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1.0f / GameManager.instance.FullHp;
		
		// Empties the monster gauge after its finishing hit, as the monster's non-final special
		// moves do.
		f_MskillGage = 0;
	}
}
