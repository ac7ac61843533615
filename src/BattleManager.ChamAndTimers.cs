/*
 * Drives the rock-paper-scissors round, the cham-cham-cham round that follows it, the three-step
 * final skill input and the hero skill captions. RSPOn, CCCOn and FNSOn gate the timed phases.
 * Each Check method lowers its *_Delay field by Time.deltaTime per call and acts once the matching
 * RSPTime, CCCTime or FNSTime value reaches it. A thrown hand sets ChamNum to 0 for a win or 1 for
 * a loss and queues ChamChamCham with Invoke, which builds the attack or dodge screen from
 * ChamNum. ChamChamCham stores the enemy's face roll in MonFaceRand, which ChamLeft, ChamCenter
 * and ChamRight read when the player or CheckCCCTime picks a direction.
 */
using UnityEngine;

//배틀 매니저
public partial class BattleManager : MonoBehaviour {
	
	//참참참 화면으로 전환
	public void ChamChamCham()
	{
		// Cleared first so the dodge branch, which never rolls a face, leaves 0 behind rather than
		// the last attack round's roll.
		MonFaceRand = 0;
		// Hides the hero's pose objects and both rock-paper-scissors panels before showing the
		// cham-cham-cham panels, button and hand; each branch below then turns on the side it
		// needs.
		HeroBackCham.SetActive(false);
		HeroBackChamFirst[0].SetActive(false);
		HeroBackChamFirst[1].SetActive(false);
		HeroBackChamFirst[2].SetActive(false);
		Rsp.SetActive(false);
		BattleR.SetActive(false);
		Chamx3[0].SetActive(true);
		Chamx3[1].SetActive(true);
		ChamChoiceBtn.SetActive(true);
		ChamHand.SetActive(true);
		// ChamNum 0 is the attack screen after a won throw. CCCOn is set to 1 only here, so
		// CheckCCCTime's automatic pick runs on this screen alone, and both countdowns restart at
		// 5 and 30 seconds.
		if(ChamNum ==0)
		{
			CCCOn = 1;
			CCCTime_Delay = 5.0f;
			CCCTimeFail_Delay = 30.0f;
			HeroBackCham.SetActive(false);
			EnemyBackCham.SetActive(true);
			// Random.Range with int bounds excludes the upper bound, so this is 0, 1 or 2. The
			// value is kept, and ChamLeft, ChamCenter and ChamRight map it to the enemy's final
			// Center, Right or Left turn.
			MonFaceRand = Random.Range(0,3);
			if(MonFaceRand == 0)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("PreC");
			}else if(MonFaceRand == 1)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("PreR");
			}else if(MonFaceRand == 2)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("PreL");
			}
			
			// Subtracting the floor's base offset from EnemyNum gives the index into
			// EnemyBackChamF/L/R; for example FloorNum 3 with EnemyNum 60 uses index 60 - 55 = 5.
			// A FloorNum outside 0 to 9 turns on no enemy pose.
			if(GameManager.instance.FloorNum == 0)//0~5
			{
				EnemyBackChamF[EnemyNum-0].SetActive(true);
				EnemyBackChamL[EnemyNum-0].SetActive(true);
				EnemyBackChamR[EnemyNum-0].SetActive(true);
			}else if(GameManager.instance.FloorNum == 1)
			{
				EnemyBackChamF[EnemyNum-1].SetActive(true);
				EnemyBackChamL[EnemyNum-1].SetActive(true);
				EnemyBackChamR[EnemyNum-1].SetActive(true);
			}else if(GameManager.instance.FloorNum == 2)//12~20
			{
				EnemyBackChamF[EnemyNum-12].SetActive(true);
				EnemyBackChamL[EnemyNum-12].SetActive(true);
				EnemyBackChamR[EnemyNum-12].SetActive(true);
			}else if(GameManager.instance.FloorNum == 3)//55~75
			{
				EnemyBackChamF[EnemyNum-55].SetActive(true);
				EnemyBackChamL[EnemyNum-55].SetActive(true);
				EnemyBackChamR[EnemyNum-55].SetActive(true);
			}else if(GameManager.instance.FloorNum == 4)//76~91
			{
				EnemyBackChamF[EnemyNum-76].SetActive(true);
				EnemyBackChamL[EnemyNum-76].SetActive(true);
				EnemyBackChamR[EnemyNum-76].SetActive(true);
			}else if(GameManager.instance.FloorNum == 5)//142~182
			{
				EnemyBackChamF[EnemyNum-142].SetActive(true);
				EnemyBackChamL[EnemyNum-142].SetActive(true);
				EnemyBackChamR[EnemyNum-142].SetActive(true);
			}else if(GameManager.instance.FloorNum == 6)//183~226
			{
				EnemyBackChamF[EnemyNum-183].SetActive(true);
				EnemyBackChamL[EnemyNum-183].SetActive(true);
				EnemyBackChamR[EnemyNum-183].SetActive(true);
			}else if(GameManager.instance.FloorNum == 7)//227~297
			{
				EnemyBackChamF[EnemyNum-227].SetActive(true);
				EnemyBackChamL[EnemyNum-227].SetActive(true);
				EnemyBackChamR[EnemyNum-227].SetActive(true);
			}else if(GameManager.instance.FloorNum == 8)//298~331
			{
				EnemyBackChamF[EnemyNum-298].SetActive(true);
				EnemyBackChamL[EnemyNum-298].SetActive(true);
				EnemyBackChamR[EnemyNum-298].SetActive(true);
			}else if(GameManager.instance.FloorNum == 9)//332~350
			{
				EnemyBackChamF[EnemyNum-332].SetActive(true);
				EnemyBackChamL[EnemyNum-332].SetActive(true);
				EnemyBackChamR[EnemyNum-332].SetActive(true);
			}
			// mLanguage picks the caption: 0 Korean, 1 English, 2 Japanese, 3 Chinese. Any other
			// value leaves the previous text in place.
			if(MainScene.instance.mLanguage == 0)
			{
				ChamTextinfor.text = "아래 버튼을 눌러 움직이는 적을 맞추세요!";
			}else if(MainScene.instance.mLanguage == 1)
			{
				ChamTextinfor.text = "Click the button below to strike moving enemy!";
			}else if(MainScene.instance.mLanguage == 2)
			{
				ChamTextinfor.text = "下のボタンを押して動いている敵に当ててください！";
			}else if(MainScene.instance.mLanguage == 3)
			{
				ChamTextinfor.text = "点击下面的按钮打击移动敌人！";
			}
		}else if(ChamNum ==1)
		{
			// ChamNum 1 is the dodge screen after a lost throw. CCCOn = 0 keeps CheckCCCTime from
			// picking, and the hero starts on the center pose, HeroBackChamFirst[0], until a
			// button moves it.
			CCCOn = 0;
			CCCTime_Delay = 5.0f;
			CCCTimeFail_Delay = 30.0f;
			HeroBackCham.SetActive(true);
			HeroBackChamFirst[0].SetActive(true);
			HeroBackChamFirst[1].SetActive(false);
			HeroBackChamFirst[2].SetActive(false);
			
			// Uses the same floor offsets as the attack branch, here switching the enemy's three
			// poses off so only the hero's back is shown.
			if(GameManager.instance.FloorNum == 0)//0~5
			{
				EnemyBackChamF[EnemyNum-0].SetActive(false);
				EnemyBackChamL[EnemyNum-0].SetActive(false);
				EnemyBackChamR[EnemyNum-0].SetActive(false);
			}else if(GameManager.instance.FloorNum == 1)
			{
				EnemyBackChamF[EnemyNum-1].SetActive(false);
				EnemyBackChamL[EnemyNum-1].SetActive(false);
				EnemyBackChamR[EnemyNum-1].SetActive(false);
			}else if(GameManager.instance.FloorNum == 2)//12~20
			{
				EnemyBackChamF[EnemyNum-12].SetActive(false);
				EnemyBackChamL[EnemyNum-12].SetActive(false);
				EnemyBackChamR[EnemyNum-12].SetActive(false);
			}else if(GameManager.instance.FloorNum == 3)//55~75
			{
				EnemyBackChamF[EnemyNum-55].SetActive(false);
				EnemyBackChamL[EnemyNum-55].SetActive(false);
				EnemyBackChamR[EnemyNum-55].SetActive(false);
			}else if(GameManager.instance.FloorNum == 4)//76~91
			{
				EnemyBackChamF[EnemyNum-76].SetActive(false);
				EnemyBackChamL[EnemyNum-76].SetActive(false);
				EnemyBackChamR[EnemyNum-76].SetActive(false);
			}else if(GameManager.instance.FloorNum == 5)//142~182
			{
				EnemyBackChamF[EnemyNum-142].SetActive(false);
				EnemyBackChamL[EnemyNum-142].SetActive(false);
				EnemyBackChamR[EnemyNum-142].SetActive(false);
			}else if(GameManager.instance.FloorNum == 6)//183~226
			{
				EnemyBackChamF[EnemyNum-183].SetActive(false);
				EnemyBackChamL[EnemyNum-183].SetActive(false);
				EnemyBackChamR[EnemyNum-183].SetActive(false);
			}else if(GameManager.instance.FloorNum == 7)//227~297
			{
				EnemyBackChamF[EnemyNum-227].SetActive(false);
				EnemyBackChamL[EnemyNum-227].SetActive(false);
				EnemyBackChamR[EnemyNum-227].SetActive(false);
			}else if(GameManager.instance.FloorNum == 8)//298~331
			{
				EnemyBackChamF[EnemyNum-298].SetActive(false);
				EnemyBackChamL[EnemyNum-298].SetActive(false);
				EnemyBackChamR[EnemyNum-298].SetActive(false);
			}else if(GameManager.instance.FloorNum == 9)//332~350
			{
				EnemyBackChamF[EnemyNum-332].SetActive(false);
				EnemyBackChamL[EnemyNum-332].SetActive(false);
				EnemyBackChamR[EnemyNum-332].SetActive(false);
			}
			
			EnemyBackCham.SetActive(false);
			if(MainScene.instance.mLanguage == 0)
			{
				ChamTextinfor.text = "아래 버튼을 눌러 적의 참참참을 피하세요!";
			}else if(MainScene.instance.mLanguage == 1)
			{
				ChamTextinfor.text = "Click the button below to avoid the enemy’s Cham cham cham!";
			}else if(MainScene.instance.mLanguage == 2)
			{
				ChamTextinfor.text = "下のボタンを押して敵の「あっち向いてホイ」を回避してください！";
			}else if(MainScene.instance.mLanguage == 3)
			{
				ChamTextinfor.text = "点击下面的按钮回避敌人的指头！";
			}
			// The enemy's pointing direction is rolled here (0 left, 1 right, 2 center) and played
			// at once on ChamHand. StillPower's sound starts together with it, so the dodge pick
			// is made while the animation is already running.
			int MonRand = Random.Range(0,3);
			if(MonRand == 0)
			{
				Invoke("StillPower",0.0f);
				ChamHand.GetComponent<Animator>().SetTrigger("MLeft");
			}else if(MonRand == 1)
			{
				Invoke("StillPower",0.0f);
				ChamHand.GetComponent<Animator>().SetTrigger("MRight");
			}else if(MonRand >= 2)
			{
				Invoke("StillPower",0.0f);
				ChamHand.GetComponent<Animator>().SetTrigger("MCenter");
			}
		}
	}
	
	// Runs as a hand is thrown, on a draw and in cham-cham-cham: the battle sound.
	public void StillPower()
	{
		SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.battleSnd);
	}
	// The tutorial's scripted loss: the dodge screen opens with its hint.
	public void TutoCham()
	{
		// ChamChamCham reads ChamNum as it stands, so the caller must have set it already; the
		// hint objects are turned on after the screen is built.
		ChamChamCham();
		tutoObj[11].SetActive(true);
		tutoLabel[7].SetActive(true);
	}
	//참참참 선택
	public void ChamLeft()
	{
		// In tutorial mode the left button on the attack screen turns the enemy Right whatever
		// MonFaceRand rolled, so the scripted round plays the same way each time. On the dodge
		// screen it only moves the hero to the left pose and leaves the button up.
		if(GameManager.instance.tutorialNum == 1)
		{
			tutoObj[10].SetActive(false);
			tutoLabel[3].SetActive(false);
			if(ChamNum ==0)
			{
				CCCOn = 0;
				CCCTime_Delay = 5.0f;
				CCCTimeFail_Delay = 30.0f;
				ChamHand.GetComponent<Animator>().SetTrigger("Left");
				EnemyBackCham.GetComponent<Animator>().SetTrigger("Right");
				ChamChoiceBtn.SetActive(false);
			}else if(ChamNum ==1)
			{
				HeroBackChamFirst[0].SetActive(false);
				HeroBackChamFirst[1].SetActive(true);				
				HeroBackChamFirst[2].SetActive(false);
			}
		}else if(GameManager.instance.tutorialNum == 0)
		{
			// Outside the tutorial the enemy's turn comes from MonFaceRand: 0 Center, 1 Right, 2
			// Left, the same mapping in all three choice methods. Hiding ChamChoiceBtn stops a
			// second attack pick by button.
			if(ChamNum ==0)
			{
				// Resetting CCCOn to 0 stops CheckCCCTime from calling a choice method again on
				// later calls.
				CCCOn = 0;
				CCCTime_Delay = 5.0f;
				CCCTimeFail_Delay = 30.0f;
				ChamHand.GetComponent<Animator>().SetTrigger("Left");
				if(MonFaceRand == 0)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Center");
				}else if(MonFaceRand == 1)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Right");
				}else if(MonFaceRand == 2)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Left");
				}
				ChamChoiceBtn.SetActive(false);
			}else if(ChamNum ==1)
			{
				// The button stays active on the dodge screen, so repeated presses just switch the
				// shown pose. Across the three methods index 1 is left, 2 right and 0 center.
				HeroBackChamFirst[0].SetActive(false);
				HeroBackChamFirst[1].SetActive(true);				
				HeroBackChamFirst[2].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Mirrors ChamLeft with the Right trigger. In the tutorial branch it closes the hint that
	/// TutoCham opened, shows tutoObj[15] and hides the choice button on both screens. On the dodge
	/// screen it also plays the enemy hand's MRight trigger.
	/// </summary>
	public void ChamRight()
	{
		if(GameManager.instance.tutorialNum == 1)
		{
			tutoObj[11].SetActive(false);
			tutoLabel[7].SetActive(false);
			tutoObj[15].SetActive(true);
			
			if(ChamNum ==0)
			{
				// No EnemyBackCham trigger is set on this tutorial path; only the hero's hand
				// turns.
				CCCOn = 0;
				CCCTime_Delay = 5.0f;
				CCCTimeFail_Delay = 30.0f;
				Invoke("StillPower",0.0f);
				ChamHand.GetComponent<Animator>().SetTrigger("Right");
			}else if(ChamNum ==1)
			{
				Invoke("StillPower",0.0f);
				ChamHand.GetComponent<Animator>().SetTrigger("MRight");
				HeroBackChamFirst[0].SetActive(false);
				HeroBackChamFirst[1].SetActive(false);
				HeroBackChamFirst[2].SetActive(true);
			}
			ChamChoiceBtn.SetActive(false);
		}else if(GameManager.instance.tutorialNum == 0)
		{
			if(ChamNum ==0)
			{
				CCCOn = 0;
				CCCTime_Delay = 5.0f;
				CCCTimeFail_Delay = 30.0f;
				ChamHand.GetComponent<Animator>().SetTrigger("Right");
				if(MonFaceRand == 0)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Center");
				}else if(MonFaceRand == 1)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Right");
				}else if(MonFaceRand == 2)
				{
					EnemyBackCham.GetComponent<Animator>().SetTrigger("Left");
				}
				ChamChoiceBtn.SetActive(false);
			}else if(ChamNum ==1)
			{
				HeroBackChamFirst[0].SetActive(false);
				HeroBackChamFirst[1].SetActive(false);
				HeroBackChamFirst[2].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Has no tutorial branch. The attack path uses the same MonFaceRand mapping as the other two,
	/// and the dodge path puts the hero back on HeroBackChamFirst[0], the pose ChamChamCham starts
	/// from.
	/// </summary>
	public void ChamCenter()
	{
		if(ChamNum ==0)
		{
			CCCOn = 0;
			CCCTime_Delay = 5.0f;
			CCCTimeFail_Delay = 30.0f;
			ChamHand.GetComponent<Animator>().SetTrigger("Center");
			if(MonFaceRand == 0)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("Center");
			}else if(MonFaceRand == 1)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("Right");
			}else if(MonFaceRand == 2)
			{
				EnemyBackCham.GetComponent<Animator>().SetTrigger("Left");
			}
			ChamChoiceBtn.SetActive(false);
		}else if(ChamNum ==1)
		{
			HeroBackChamFirst[0].SetActive(true);
			HeroBackChamFirst[1].SetActive(false);
			HeroBackChamFirst[2].SetActive(false);
		}
	}
	
	//파이널 스킬 타입 넘버
	public void AtkTypeNum1()
	{
		// Three buttons set AttackType to 0, 1 or 2; CheckFNSTime's timeout puts it back to 0.
		AttackType = 0;
	}
	public void AtkTypeNum2()
	{
		AttackType = 1;
	}
	public void AtkTypeNum3()
	{
		AttackType = 2;
	}
	
	//파이널 스킬 입력
	// Each button enters one step; CheckFNSTime and CheckFNSTimeDraw fire the skill once all three are in.
	public void FinalSkillSum1()
	{
		// Each flag is set to 1 rather than incremented, so pressing the same step twice still
		// counts once toward CheckFNSTime's sum of 3.
		finalSkillSumNum1 = 1;
		FinalSkillMark(1);
	}
	public void FinalSkillSum2()
	{
		finalSkillSumNum2 = 1;
		FinalSkillMark(2);
	}
	public void FinalSkillSum3()
	{
		finalSkillSumNum3 = 1;
		FinalSkillMark(3);
	}
	// Shows the marker of step n for the skill type in use, the markers each reset hides.
	void FinalSkillMark(int n)
	{
		// n is 1 to 3 from the FinalSkillSum methods, so element 0 of each marker array is
		// untouched here. A finalSkillTypeNum other than 0 to 2 shows no marker, but the step
		// still counts.
		if(finalSkillTypeNum == 0)
		{
			finalAttackObj[n].SetActive(true);
		}else if(finalSkillTypeNum == 1)
		{
			volcanoObj[n].SetActive(true);
		}else if(finalSkillTypeNum == 2)
		{
			healObj[n].SetActive(true);
		}
	}
	//주인공의 스킬 설명
	public void HeroSkillNum1()	//검 스연스
	{
		// Each HeroSkillNum method writes its caption in the language from mLanguage and records
		// the described skill in heroDialogNum, 0 to 5 for HeroSkillNum1 to HeroSkillNum6. The
		// number is set even when mLanguage is outside 0 to 3 and the text stays unchanged.
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "ATK 80% 방어무시 공격.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "ATK 80% Defense ignore attack.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "ATK80% 防御無視攻撃";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "ATK 80% 无视防御 攻击。";
		}
		heroDialogNum = 0;
	}
	public void HeroSkillNum2()
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "DFN 200% 1턴 방어 업.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "DFN 200% 1turn Defense Up.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "DFN200% 1ターンの間防御アップ";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "DFN 200% 1回 加强防御。";
		}
		heroDialogNum = 1;
	}
	public void HeroSkillNum3()
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "ATK 130% 공격.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "ATK 130% attack.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "ATK 130％ 攻撃";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "ATK 130% 攻击。";
		}
		heroDialogNum = 2;
	}
	public void HeroSkillNum4()	//검 스연 업
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "ATK 200% 1턴 공격 업.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "ATK 200% 1turn Attack up.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "ATK200% 1ターンの間攻撃アップ";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "ATK 200% 1回 加强攻击。";
		}
		heroDialogNum = 3;
	}
	public void HeroSkillNum5()	//흡수 스우스
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "ATK 70% 만큼 에너지 회복.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "Energy Recovery by ATK 70%.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "ATK 70%分エネルギー回復";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "ATK 回复70% 的元气。";
		}
		heroDialogNum = 4;
	}
	public void HeroSkillNum6()
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "ATK 300% HP 10% 감소 공격.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "ATK 300% HP 10% Decrease Attack.";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "ATK 300％ HP 10%減少攻撃";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "ATK 300% HP 10% 减少 攻击。";
		}
		heroDialogNum = 5;
	}
	
	
	/// <summary>
	/// The prompt before a throw. Unlike the skill captions, it leaves heroDialogNum unchanged.
	/// </summary>
	public void HeroSkillNum0()
	{
		if(MainScene.instance.mLanguage == 0)
		{
			heroDialog.text = "뭘 내야할까?.";
		}else if(MainScene.instance.mLanguage == 1)
		{
			heroDialog.text = "What should I show?";
		}else if(MainScene.instance.mLanguage == 2)
		{
			heroDialog.text = "どれを出そうか？";
		}else if(MainScene.instance.mLanguage == 3)
		{
			heroDialog.text = "该要出什么？";
		}
	}
	
	//가위바위보 제한시간
	public void CheckRSPTime()
	{
		// Does nothing while RSPOn is 0. The timeout below sets it to 0, so after one automatic
		// throw later calls do nothing until RSPOn is 1 again.
		if(RSPOn == 1)
		{
			// RSPTime_Delay counts down on each call, and the throw fires once it falls to RSPTime
			// or below. The bar shows RSPTime_Delay / 10, so 10 seconds left fills it and 2.5
			// seconds fills a quarter.
			if(RSPTime >= RSPTime_Delay)
			{
				RSPOn = 0;
				RSPTime_Delay = 10.0f;
				// The hero's hand is random: 0 rock, 1 scissors, 2 paper, going by the trigger
				// names. The enemy roll is 0 to 9, and DialogBattleNum splits it into three bands,
				// each acting as one enemy hand. For 0 or 3, rolls 0-5 play as rock, 6-7 as
				// scissors and 8-9 as paper, a 60/20/20 split. For 1 or 4 the bands are
				// scissors/rock/paper, for 2 or 5 paper/rock/scissors, and for 6 the bands 0-3,
				// 4-6 and 7-9 are rock, scissors and paper.
				HeroRSPNum = Random.Range(0,3);
				EnemyRSPNum = Random.Range(0,10);
				Rsp.SetActive(false);
				BattleR.SetActive(true);
				// A DialogBattleNum outside 0 to 6 matches no branch: BattleR is shown but no
				// result or cham-cham-cham screen is queued.
				if(HeroRSPNum == 0)
				{
					RockOutcome();
				}else if(HeroRSPNum ==1)
				{
					// A band changed here must also change in the paper branch and in RockOutcome,
					// or the enemy hand it implies will depend on the hero's pick. For example,
					// DialogBattleNum 0 with scissors and roll 4 falls in 0-5: SissorLose plays,
					// ChamNum becomes 1, and the dodge screen opens 1.5 seconds later.
					if(DialogBattleNum == 0 || DialogBattleNum ==3)//1착 바위
					{
						if(EnemyRSPNum <= 5)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
							// ChamNum is set before the Invoke because ChamChamCham reads it when
							// it runs 1.5 seconds later.
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							// On a draw the sound plays at 0.9 seconds and SissorDrawResult runs
							// at 1.0, while ChamNum is left as it was.
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
							Invoke("SissorDrawResult",1.0f);
						}else if(EnemyRSPNum >= 8)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}
					}else if(DialogBattleNum == 1 || DialogBattleNum ==4)//1착 보
					{
						if(EnemyRSPNum <= 5)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
							Invoke("SissorDrawResult",1.0f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 8)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}
					}else if(DialogBattleNum == 2 || DialogBattleNum ==5)//1착 가위
					{
						if(EnemyRSPNum <= 5)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 8)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
							Invoke("SissorDrawResult",1.0f);
						}
					}else if(DialogBattleNum == 6)//1착 아무거나
					{
						if(EnemyRSPNum <= 3)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 4 || EnemyRSPNum == 5 || EnemyRSPNum ==6)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
							Invoke("SissorDrawResult",1.0f);
						}else if(EnemyRSPNum >= 7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}
					}
					
				}else if(HeroRSPNum ==2)
				{
					if(DialogBattleNum == 0 || DialogBattleNum ==3)//1착 바위
					{
						if(EnemyRSPNum <= 5)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 8)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
							Invoke("PaperDrawResult",1.0f);
						}
					}else if(DialogBattleNum == 1 || DialogBattleNum ==4)//1착 보
					{
						if(EnemyRSPNum <= 5)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 8)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
							Invoke("PaperDrawResult",1.0f);
						}
					}else if(DialogBattleNum == 2 || DialogBattleNum ==5)//1착 가위
					{
						if(EnemyRSPNum <= 5)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
							Invoke("PaperDrawResult",1.0f);
						}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 8)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}
					}else if(DialogBattleNum == 6)//1착 아무거나
					{
						if(EnemyRSPNum <= 3)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
							ChamNum = 0;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum == 4 || EnemyRSPNum == 5 || EnemyRSPNum ==6)
						{
							BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
							ChamNum = 1;
							Invoke("ChamChamCham",1.5f);
						}else if(EnemyRSPNum >= 7)
						{
							Invoke("StillPower",0.9f);
							BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
							Invoke("PaperDrawResult",1.0f);
						}
					}
					
				}
			}
			// The countdown runs after the timeout branch, so the reset to 10 loses this call's
			// Time.deltaTime straight away.
			RSPTime_Delay -= Time.deltaTime;
			RSPTimeBar.fillAmount = RSPTime_Delay*1/10;
		}
	}

	// The rock outcomes for each DialogBattleNum, after the roll: CheckRSPTime's timeout and RockChoice.
	void RockOutcome()
	{
		// Uses the same bands as the scissors and paper branches. With DialogBattleNum 0, rolls
		// 0-5 tie, so a rock throw draws 60% of the time, wins on 6-7 and loses on 8-9.
		if(DialogBattleNum == 0 || DialogBattleNum ==3)//1착 바위
		{
			if(EnemyRSPNum <= 5)
			{
				Invoke("StillPower",0.9f);
				BattleR.GetComponent<Animator>().SetTrigger("RockDraw");
				Invoke("RockDrawResult",1.0f);
			}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockWin");
				ChamNum = 0;
				Invoke("ChamChamCham",1.5f);
			}else if(EnemyRSPNum >= 8)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockLose");
				ChamNum = 1;
				Invoke("ChamChamCham",1.5f);
			}
		}else if(DialogBattleNum == 1 || DialogBattleNum ==4)//1착 보
		{
			if(EnemyRSPNum <= 5)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockWin");
				ChamNum = 0;
				Invoke("ChamChamCham",1.5f);
			}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
			{
				Invoke("StillPower",0.9f);
				BattleR.GetComponent<Animator>().SetTrigger("RockDraw");
				Invoke("RockDrawResult",1.0f);
			}else if(EnemyRSPNum >= 8)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockLose");
				ChamNum = 1;
				Invoke("ChamChamCham",1.5f);
			}
		}else if(DialogBattleNum == 2 || DialogBattleNum ==5)//1착 가위
		{
			if(EnemyRSPNum <= 5)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockLose");
				ChamNum = 1;
				Invoke("ChamChamCham",1.5f);
			}else if(EnemyRSPNum == 6 || EnemyRSPNum ==7)
			{
				Invoke("StillPower",0.9f);
				BattleR.GetComponent<Animator>().SetTrigger("RockDraw");
				Invoke("RockDrawResult",1.0f);
			}else if(EnemyRSPNum >= 8)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockWin");
				ChamNum = 0;
				Invoke("ChamChamCham",1.5f);
			}
		}else if(DialogBattleNum == 6)//1착 아무거나
		{
			if(EnemyRSPNum <= 3)
			{
				Invoke("StillPower",0.9f);
				BattleR.GetComponent<Animator>().SetTrigger("RockDraw");
				Invoke("RockDrawResult",1.0f);
			}else if(EnemyRSPNum == 4 || EnemyRSPNum == 5 || EnemyRSPNum ==6)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockWin");
				ChamNum = 0;
				Invoke("ChamChamCham",1.5f);
			}else if(EnemyRSPNum >= 7)
			{
				BattleR.GetComponent<Animator>().SetTrigger("RockLose");
				ChamNum = 1;
				Invoke("ChamChamCham",1.5f);
			}
		}
	}
	
	//참참참 제한시간
	public void CheckCCCTime()
	{
		// Picks a direction automatically on the attack screen once the countdown reaches CCCTime.
		// The choice methods set CCCOn to 0 on that screen, so the pick is made once. The bar is
		// CCCTime_Delay / 5, matching the 5 seconds ChamChamCham starts it from.
		if(CCCOn == 1)
		{
			if(CCCTime >= CCCTime_Delay)
			{
				// 0 is left, 1 center and 2 right. Random.Range(0,3) never returns 3, so the >= 2
				// test matches 2 alone.
				int roll = Random.Range(0,3);
				if(roll==0)
				{
					ChamLeft();
				}else if(roll==1)
				{
					ChamCenter();
				}else if(roll>=2)
				{
					ChamRight();
				}
			}
			CCCTime_Delay -= Time.deltaTime;
			CCCTimeBar.fillAmount = CCCTime_Delay*1/5;
		}
	}
	//참참참 실패형 제한시간
	public void CheckCCCTimeFail()
	{
		// No flag gates this method: each call lowers CCCTimeFail_Delay, and once it reaches
		// CCCTimeFail a new round starts through FirstRSP. ChamChamCham, the attack-screen picks
		// and a finished final skill push it back to 30.
		if(CCCTimeFail >= CCCTimeFail_Delay)
		{
			Invoke("FirstRSP",0.0f);
		}
		CCCTimeFail_Delay -= Time.deltaTime;
	}
	//최후의 스킬 제한시간
	public void CheckFNSTime()
	{
		// FNSOn gates the final skill phase. On timeout the gauge drops by 6 and the icons and
		// AttackType return to the first type. The step flags and finalAttackObj markers are
		// cleared, and FirstRSP runs a second later. With the flags now 0, the sum check below
		// can't fire in the same call.
		if(FNSOn == 1)
		{
			if(FNSTime >= FNSTime_Delay)
			{
				MissLabel.SetActive(true);
				f_skillGage -= 6;
				FNSOn = 0;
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
				Invoke("FirstRSP",1.0f);
			}
			
			// The skill fires when all three FinalSkillSum flags are 1, making the sum 3.
			// finalSkillTypeNum chooses which HeroFinalAttack*_Win runs, and FNSOn = 0 stops later
			// calls from firing it again.
			int finalSkillSum = finalSkillSumNum1 + finalSkillSumNum2 + finalSkillSumNum3;
			if(finalSkillSum == 3)
			{
				CCCTimeFail_Delay = 30.0f;
				if(GameManager.instance.tutorialNum == 1)
				{
					tutoObj[17].SetActive(false);
				}
				if(finalSkillTypeNum == 0)
				{
					FNSOn = 0;
					finalSkill.SetActive(false);
					Invoke("HeroFinalAttack_Win",0.0f);
				}else if(finalSkillTypeNum == 1)
				{
					FNSOn = 0;
					finalSkill.SetActive(false);
					Invoke("HeroFinalAttack2_Win",0.0f);
				}else if(finalSkillTypeNum == 2)
				{
					FNSOn = 0;
					finalSkill.SetActive(false);
					Invoke("HeroFinalAttack3_Win",0.0f);
				}
			}
			// In the tutorial, meaning any tutorialNum other than 0, the time left doesn't drop,
			// so the bar, FNSTime_Delay / 5, stays where it is.
			if(GameManager.instance.tutorialNum == 0)
			{
				FNSTime_Delay -= Time.deltaTime;
			}
			FNSTimeBar.fillAmount = FNSTime_Delay*1/5;
		}
	}
}
