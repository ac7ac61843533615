/*
 * Applies damage and healing between the hero and the current enemy during battle, then refreshes
 * the number texts, stat labels and HP bars and fires animator triggers. Hero-side methods work
 * out a hit, take it off GameManager.instance.heroHp, and use Invoke to call small methods by name
 * that only switch a label object on. EnemyDamLabel1 to 8 and EnemyDamLabel2_1 to 2_6 each apply
 * one hit to EnemyHp, and only the last method of each series checks for defeat. They all share
 * the in-battle buffs (the InB fields), the MonsterBloodAbsorb and MonsterAtkCancel flags and the
 * skill gauges.
 */
using UnityEngine;


public partial class BattleManager : MonoBehaviour {

	/// <summary>
	/// Takes a hit from the enemy's attack stat. Blood absorb hands the same amount back to the
	/// enemy.
	/// </summary>
	public void HeroDamLabel1()
	{
		// Chooses the hero's hit reaction from the buffs. Both positive gives ShockBoth, attack
		// only gives ShockAttack, defence only gives ShockDefend and neither gives Shock.
		// PowerUpObj is shown only when the attack buff is positive. HeroDamLabel2,
		// HeroDamLabelFinal and HeroDamLabelFinal2 open with the same block.
		if(heroATKInB > 0)
		{
			if(heroATKInB > 0 &&  heroDEFInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if (heroATKInB > 0)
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
			else if (heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
			}
		}
		else
		{
			HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
		}

		int damCal;
		
		// Both buffs are truncated here, with no +0.5 as in the other formulas. With EnemyAtk 20
		// and EnemyATKInB 2.7, (20 + 2) * 3 = 66. Then totalDef 30 and heroDEFInB 4.6 (cast to 4)
		// leave 32.
		damCal = ((EnemyAtk + (int) EnemyATKInB )* 3 - GameManager.instance.totalDef - (int) heroDEFInB);
		
		// The clamp stops a defence larger than the attack from turning the hit into a heal.
		if(damCal <= 0)
		{
			damCal = 0;
		}
		heroDamNum.text = "" + damCal;
		// heroHp is not clamped at zero here, so the HP label can show a negative value.
		GameManager.instance.heroHp -= damCal;
		
		// Invoke finds the method by its name string, so renaming HeroDamLabel breaks this call
		// with no compile error. With a delay of 0 it still runs after this method returns, not
		// inside it.
		Invoke("HeroDamLabel",0);
		// The enemy regains exactly the damage dealt, and nothing here caps EnemyHp at
		// EnemyFullHp. The heal number is written now, but its label appears one second later.
		if(MonsterBloodAbsorb >= 1)
		{
			EnemyHp = EnemyHp + damCal;
			Invoke("EnemyHealLabel2",1f);
			enemyHealNum2.text = "" + damCal;
			Invoke("HeroBloodAni",0);
		}
		    
		    bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		    bHeroHpLabel.text = "" + GameManager.instance.heroHp  + " / " + GameManager.instance.FullHp;
		    
		    // Adding 0.5 before the cast rounds a non-negative buff to the nearest whole number,
		    // so 2.5 becomes 3 and 2.4 becomes 2.
		    int heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		    bHeroAtkLabel.text = "" + heroAtk;
		    
		    int heroDef = (GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f));
		    bHeroDfnLabel.text = "" + heroDef;
		    
		    // Multiplying by 1f avoids integer division, which would only ever give 0 or 1. For
		    // example, 45 of 60 gives 0.75. FullHp must not be zero.
		    bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
		    
		    // Each hit the hero takes resets f_MskillGage. The enemy-hit methods reset f_skillGage
		    // instead.
		    f_MskillGage = 0f;
	}
	
	/// <summary>
	/// Hurts the hero with the hero's own attack against the enemy's defence. It shows the result
	/// through heroDamNum2 and HeroDamLabel22 instead of the first pair.
	/// </summary>
	public void HeroDamLabel2()
	{
		if(heroATKInB > 0)
		{
			if(heroATKInB > 0 &&  heroDEFInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if (heroATKInB > 0)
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
			else if (heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
			}
		}
		else
		{
			HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
		}
		
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		int damCal;
		// With totalAtk 40 and heroATKInB 3.6, heroAtk is 44. Subtracting EnemyDfn 25 and
		// EnemyDEFInB 1.2 (rounded to 1) leaves 18.
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		heroDamNum2.text = "" + damCal;
		GameManager.instance.heroHp -= damCal;
		
		Invoke("HeroDamLabel22",0);
		
		// Blood absorb works as in HeroDamLabel1: the enemy heals by the damage and the delayed
		// heal label follows.
		if(MonsterBloodAbsorb >= 1)
		{
			EnemyHp = EnemyHp + damCal;
			Invoke("EnemyHealLabel2",1f);
			enemyHealNum2.text = "" + damCal;
			Invoke("HeroBloodAni",0);
		}
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = "" + GameManager.instance.heroHp  + " / " + GameManager.instance.FullHp;
		
		// Gives the same value as above, since nothing in between changes totalAtk or heroATKInB.
		heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		bHeroAtkLabel.text = "" + heroAtk;
		
		int heroDef = (GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f));
		bHeroDfnLabel.text = "" + heroDef;
		
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
		
		f_MskillGage = 0f;
	}
	
	/// <summary>
	/// Takes the per-hit formula of EnemyDamLabel1 to 8, multiplies it by eight and applies it to
	/// the hero in one call. There is no blood absorb, and MonsterFinalEffect plays Reflect.
	/// </summary>
	public void HeroDamLabelFinal()
	{
		// A reflect does nothing once the battle is over.
		if(battleOverNum == 1)
		{
			return;
		}
		
		if(heroATKInB > 0)
		{
			if(heroATKInB > 0 &&  heroDEFInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if (heroATKInB > 0)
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
			else if (heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
			}
		}
		else
		{
			HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
		}
		
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f) );
		
		int damCal;
		// The multiply comes before the clamp, so a negative base stays negative and ends as 0. A
		// base of 18 gives 144.
		damCal = ( ( heroAtk- EnemyDfn - (int)(EnemyDEFInB + 0.5f) ) * 8 );
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		heroDamNum2.text = "" + damCal;
		GameManager.instance.heroHp -= damCal;
		
		MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
		
		Invoke("HeroDamLabel22",0);
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = "" + GameManager.instance.heroHp  + " / " + GameManager.instance.FullHp;
		
		heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		bHeroAtkLabel.text = "" + heroAtk;
		
		int heroDef = (GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f));
		bHeroDfnLabel.text = "" + heroDef;
		
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
		
		f_MskillGage = 0f;
	}
	
	/// <summary>
	/// Takes the per-hit value of EnemyDamLabel2_1 to 2_6, multiplies it by six and applies it to
	/// the hero at once. There is no blood absorb, and it ends with a Reflect trigger.
	/// </summary>
	public void HeroDamLabelFinal2()
	{
		// A reflect does nothing once the battle is over.
		if(battleOverNum == 1)
		{
			return;
		}
		
		if(heroATKInB > 0)
		{
			if(heroATKInB > 0 &&  heroDEFInB > 0)
			{
				PowerUpObj.SetActive(true);
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
			}
			else if (heroATKInB > 0)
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
			else if (heroDEFInB > 0)
			{
				HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
			}
		}
		else
		{
			HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
		}
		
		// Only the buff is halved here. The cast binds before "/ 2" and integer division drops the
		// remainder. With totalAtk 30 and heroATKInB 5.0, (int)5.5 is 5 and 5 / 2 is 2, so heroAtk
		// is 32.
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f) / 2 );
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		// The cast applies before "* 6", one for each of the volcano's six hits, so 32 gives 192
		// damage. Monster defence plays no part in this hit.
		damCal = (int)(tempdam + 0.5f) * 6;
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		heroDamNum2.text = "" + damCal;
		GameManager.instance.heroHp -= damCal;
		
		MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
		
		Invoke("HeroDamLabel22",0);
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = "" + GameManager.instance.heroHp  + " / " + GameManager.instance.FullHp;
		
		// heroAtk is reused for the label and now holds the full buff, not the halved one used for
		// damage. With totalAtk 30 and heroATKInB 5.0, the label shows 35 while the hit used 32.
		heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		bHeroAtkLabel.text = "" + heroAtk;
		
		int heroDef = (GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f));
		bHeroDfnLabel.text = "" + heroDef;
		
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
		
		f_MskillGage = 0f;
	}
		    
	/// <summary>
	/// Heals the hero up to full: the heal equals the missing HP, so 35 of 60 heals 25. If heroHp
	/// is already above FullHp, the clamp makes the heal 0 rather than lowering HP.
	/// </summary>
	public void HeroHealLabel1()
	{
		int damCal;
		
		damCal = GameManager.instance.FullHp - GameManager.instance.heroHp;
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		heroFinalHealNum.text = "" + damCal;
		GameManager.instance.heroHp += damCal;
		
		Invoke("HeroFinalHealLabel",0);
		
		bHeroLvLabel.text = "" + GameManager.instance.heroLv;
		bHeroHpLabel.text = "" + GameManager.instance.heroHp  + " / " + GameManager.instance.FullHp;
		
		int heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		bHeroAtkLabel.text = "" + heroAtk;
		
		int heroDef = (GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f));
		bHeroDfnLabel.text = "" + heroDef;
		
		bHeroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
		
		// Unlike the hero damage methods, this resets f_skillGage and redraws f_skillBar.
		// f_Full_skillGage must be non-zero for the ratio to be a number.
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;	
	}
	
	/// <summary>
	/// Only activates heroAtkDam and sets no number text.
	/// </summary>
	public void HeroAtkLabel()
	{
		heroAtkDam.SetActive(true);		
	}
	
	public void EnemyDamLabel()
	{
		enemyDam.SetActive(true);		
	}
	
	
	/// <summary>
	/// First of eight hero hits on the enemy. Each method in the series uses the same formula and
	/// writes its own numbered text and label object. Only 1 and 3 play Shock on
	/// EnemyNumB[EnemyListNum], which must be a valid index.
	/// </summary>
	public void EnemyDamLabel1()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		
		int damCal;
		// The same amount HeroDamLabel2 takes off the hero, taken off the enemy here instead.
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f));
		
		// An active attack cancel sets the hit to 0 and plays AtkCancel. The clamp below still
		// runs, so the result stays 0.
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum1.text = "" + damCal;
		// EnemyHp may drop below zero here without ending the fight. The defeat check waits for
		// EnemyDamLabel8.
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		// The enemy's stat labels round the buffs the same way, so EnemyDfn 25 with a 1.5 buff
		// shows 27.
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		    
		// EnemyFullHp must be non-zero. The 1f forces float division, so 30 of 120 fills a quarter
		// of the bar.
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		// Every enemy hit empties f_skillGage and redraws its bar.
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;	
		
		enemyDam1.SetActive(true);
		
	}
	/// <summary>
	/// Same as EnemyDamLabel1 without the Shock trigger, writing enemyDamNum2 and enemyDam2.
	/// </summary>
	public void EnemyDamLabel2()
	{
		
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum2.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;	
		
		enemyDam2.SetActive(true);
		
	}
	
	/// <summary>
	/// Same formula, with the Shock reaction, writing enemyDamNum3 and enemyDam3.
	/// </summary>
	public void EnemyDamLabel3()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum3.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam3.SetActive(true);
		
	}
	
	/// <summary>
	/// Same formula without Shock, writing enemyDamNum4 and enemyDam4.
	/// </summary>
	public void EnemyDamLabel4()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum4.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam4.SetActive(true);
		
	}
	
	public void EnemyDamLabel5()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum5.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam5.SetActive(true);
		
	}
	
	public void EnemyDamLabel6()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum6.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam6.SetActive(true);
		
	}
	
	public void EnemyDamLabel7()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB+ 0.5f) );
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB+ 0.5f) );
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum7.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB+ 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;	
		
		enemyDam7.SetActive(true);
		
	}
	
	/// <summary>
	/// Last hit of the eight-hit series, and the only one that checks for defeat.
	/// </summary>
	public void EnemyDamLabel8()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f));
		
		
		int damCal;
		damCal = ( heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f));
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum8.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam8.SetActive(true);
		
		// The check uses <= 0, so overkill also counts as defeat. Dead plays at once, and
		// ResultGame runs by name 1.2 seconds later.
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
	}
	/// <summary>
	/// First of six hits that use the halved attack buff and no enemy defence. Methods 2_1 to 2_5
	/// play Shock, and 2_6 checks for defeat instead.
	/// </summary>
	public void EnemyDamLabel2_1()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		// With totalAtk 30 and heroATKInB 3.4, (int)3.9 is 3 and 3 / 2 is 1, so heroAtk is 31.
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		// heroAtk is already a whole number, so rounding leaves it unchanged and damCal ends up
		// equal to heroAtk.
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		
		// Attack cancel still zeroes these hits, as in the first series.
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum1.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam1.SetActive(true);
		
	}
	
	public void EnemyDamLabel2_2()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum2.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam2.SetActive(true);
	
	}
	
	public void EnemyDamLabel2_3()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum3.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam3.SetActive(true);
		
	}
	
	public void EnemyDamLabel2_4()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum4.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam4.SetActive(true);
		
	}
	
	public void EnemyDamLabel2_5()
	{
		EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum5.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam5.SetActive(true);
		
	}
	
	/// <summary>
	/// Last of the six halved-buff hits. It has no Shock trigger but ends the battle when EnemyHp
	/// reaches zero.
	/// </summary>
	public void EnemyDamLabel2_6()
	{
		var heroAtk = (GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)/2 );
		
		float tempdam = Mathf.Round(heroAtk);
		
		int damCal;
		damCal = (int) (tempdam + 0.5f );
		if(MonsterAtkCancel >= 1)
		{
			damCal = 0;
			MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
		}
		
		if(damCal <= 0)
		{
			damCal = 0;
		}
		enemyDamNum6.text = "" + damCal;
		EnemyHp = EnemyHp - damCal;
		
		bMLvLabel.text = "" + EnemyLv;
		bMHpLabel.text = "" + EnemyHp  + " / " + EnemyFullHp;
		
		int enemyDef = (EnemyDfn + (int)(EnemyDEFInB + 0.5f));
		bMDfnLabel.text = "" + enemyDef;
		
		int enemyAtk = (EnemyAtk + (int)(EnemyATKInB + 0.5f));
		bMAtkLabel.text = "" + enemyAtk;
		
		bMHpBar.fillAmount = EnemyHp * 1f / EnemyFullHp;
		    
		f_skillGage = 0;
		f_skillBar.fillAmount = f_skillGage * 1f / f_Full_skillGage;
		
		enemyDam6.SetActive(true);
		
		// Same defeat handling as EnemyDamLabel8: Dead now, then ResultGame after 1.2 seconds.
		if(EnemyHp <= 0)
		{
			EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
			Invoke("ResultGame", 1.2f);
		}
		
	}
	
	
	
	public void EnemyDamLabelBlood()
	{
		enemyDam9.SetActive(true);		
	}
	
	public void EnemyHealLabel()
	{
		enemyHealDam.SetActive(true);		
	}
	
	/// <summary>
	/// HeroDamLabel1 and HeroDamLabel2 call this by name one second after a blood-absorb heal, once
	/// they have already written enemyHealNum2.
	/// </summary>
	public void EnemyHealLabel2()
	{
		enemyHealDam2.SetActive(true);		
	}
	
	public void EnemyAtkLabel()
	{
		enemyAtkDam.SetActive(true);		
	}
	
	
	/// <summary>
	/// Called through Invoke from HeroDamLabel1, which has already written heroDamNum.
	/// </summary>
	public void HeroDamLabel()
	{
		heroDam.SetActive(true);
	}
	
	/// <summary>
	/// Called through Invoke from HeroDamLabel2, HeroDamLabelFinal and HeroDamLabelFinal2, after
	/// each writes heroDamNum2.
	/// </summary>
	public void HeroDamLabel22()
	{
		heroDam2.SetActive(true);
	}
	
	
	public void HeroHealLabel()
	{
		heroHealDam.SetActive(true);
	}
	
	/// <summary>
	/// Called through Invoke from HeroHealLabel1 once heroFinalHealNum holds the heal.
	/// </summary>
	public void HeroFinalHealLabel()
	{
		heroFinalHealDam.SetActive(true);
	}
	
	/// <summary>
	/// Called with no delay by HeroDamLabel1 and HeroDamLabel2 when blood absorb heals the enemy.
	/// </summary>
	public void HeroBloodAni()
	{
		MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Blood");
	}
}
