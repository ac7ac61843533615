/*
 * Runs one battle from start to finish. It opens the battle, drives the per-frame timers from
 * Update, resolves the final-skill input window, picks the enemy's next move, and closes the
 * battle through a victory, a plain exit or a game over. BattleStart sets battleTimeControl to 1,
 * which lets Update call the timer checks each frame; ResultGame, BattleOver and Gameover set it
 * back to 0 to stop them. CheckFNSTimeDraw either times out the final-skill window, which costs
 * gauge and lets the enemy act, or, once three inputs are in, starts the hero's final attack and
 * schedules FinalSkillTest1 for the enemy's reply. State is shared through the
 * RSPOn/CCCOn/FNSOn/FNSOn2 flags and through the GameManager, SoundManager and MainScene
 * singletons, and some of it is saved to PlayerPrefs.
 */
using System.Collections;
using UnityEngine;

public partial class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Runs every frame from Update, also during the tutorial. While the final-skill window is open
    /// (FNSOn2 == 1), each frame ends in one of three ways: the window times out, the attack is
    /// launched after three inputs, or the countdown and its bar simply advance.
    /// </summary>
    public void CheckFNSTimeDraw()
    {
        // Everything below only runs while the window is open, so both the countdown and the
        // timeout apply to this window alone.
        if (FNSOn2 == 1)
        {
            // FNSTime_Delay2 counts down at the bottom of this method, and the window has failed
            // once it falls to FNSTime2 or below. The check comes before this frame's decrement.
            if (FNSTime2 >= FNSTime_Delay2)
            {
                // This is the penalty for letting the window expire. SkillBlock compares
                // f_skillGage against exact steps of 0.5, so values left after this subtraction
                // only change the blockers when they land on one of those steps.
                f_skillGage -= 6;


                MissLabel.SetActive(true);
                finalSkill.SetActive(false);

                FNSOn2 = 0;

                FinalEffect2[0].SetActive(false);

                // The attack-type icons go back to the first one, in step with AttackType = 0.
                AttackTypeIcones[0].SetActive(true);
                AttackTypeIcones[2].SetActive(false);
                AttackTypeIcones[3].SetActive(false);
                AttackType = 0;

                // The three input marks are cleared here, before the sum check further down in the
                // same frame. That way a timed-out window sees a sum of 0 and cannot also launch
                // the attack.
                finalSkillSumNum1 = 0;
                finalSkillSumNum2 = 0;
                finalSkillSumNum3 = 0;
                finalAttackObj[1].SetActive(false);
                finalAttackObj[2].SetActive(false);
                finalAttackObj[3].SetActive(false);

                // The enemy now picks its move. The upper and lower halves of HP use the same
                // table. HP exactly at half (for example 50 of 100) takes this first branch. When
                // f_MskillGage is above 10, neither inner branch matches and the enemy does
                // nothing.
                if (EnemyHp >= EnemyFullHp / 2)
                {
                    // With a full special gauge and no buffs, Random.Range(0, 7) gives 0..6:
                    // values 0-3 (4 in 7) call MonsterFChoice, 4 defends, 5 raises attack and 6 is
                    // a plain EnemyAttack.
                    if (f_MskillGage == 10)
                    {
                        E_AttackType = Random.Range(0, 7);
                        if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                        {
                            if (E_AttackType <= 3)
                            {
                                // MonsterFChoice is called directly here, while the other moves go
                                // through Invoke by name. Invoke finds methods only by their
                                // string name, so renaming any of them breaks these calls without
                                // a compile error.
                                MonsterFChoice();
                            }
                            else if (E_AttackType == 4)
                            {
                                Invoke("MonsterDefend", 0);
                            }
                            else if (E_AttackType == 5)
                            {
                                Invoke("MonsterAttackUp", 0);
                            }
                            else if (E_AttackType >= 6)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                        }

                        else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                        {
                            // If the enemy already has a defence or attack buff, it cannot stack
                            // another one. Random.Range(0, 3) gives 0..2, so 2 rolls in 3 use the
                            // special move and 1 in 3 is a plain attack.
                            int roll = Random.Range(0, 3);

                            if (roll < 2)
                            {
                                MonsterFChoice();
                            }
                            else if (roll >= 2)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                        }
                    }

                    else if (f_MskillGage < 10)
                    {
                        // Without a full special gauge, Random.Range(0, 6) gives 0..5: values 0-3
                        // (4 in 6) attack, 4 defends and 5 raises attack.
                        E_AttackType = Random.Range(0, 6);
                        if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                        {
                            if (E_AttackType <= 3)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                            else if (E_AttackType == 4)
                            {
                                Invoke("MonsterDefend", 0);
                            }
                            else if (E_AttackType >= 5)
                            {
                                Invoke("MonsterAttackUp", 0);
                            }
                        }

                        else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                        {
                            // A buffed enemy with no full gauge has only the plain attack left.
                            Invoke("EnemyAttack", 0);
                        }
                    }
                }

                else if (EnemyHp <= EnemyFullHp / 2)
                {
                    if (f_MskillGage == 10)
                    {
                        E_AttackType = Random.Range(0, 7);
                        if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                        {
                            if (E_AttackType <= 3)
                            {
                                MonsterFChoice();
                            }
                            else if (E_AttackType == 4)
                            {
                                Invoke("MonsterDefend", 0);
                            }
                            else if (E_AttackType == 5)
                            {
                                Invoke("MonsterAttackUp", 0);
                            }
                            else if (E_AttackType >= 6)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                        }

                        else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                        {
                            int roll = Random.Range(0, 3);

                            if (roll < 2)
                            {
                                MonsterFChoice();
                            }
                            else if (roll >= 2)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                        }
                    }

                    else if (f_MskillGage < 10)
                    {
                        E_AttackType = Random.Range(0, 6);
                        if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                        {
                            if (E_AttackType <= 3)
                            {
                                Invoke("EnemyAttack", 0);
                            }
                            else if (E_AttackType == 4)
                            {
                                Invoke("MonsterDefend", 0);
                            }
                            else if (E_AttackType >= 5)
                            {
                                Invoke("MonsterAttackUp", 0);
                            }
                        }

                        else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                    }
                }
            }
            // Each finalSkillSumNum is cleared on timeout, so a sum of 3 means all three inputs
            // were made while the window was still open.
            int finalSkillSum = finalSkillSumNum1 + finalSkillSumNum2 + finalSkillSumNum3;
            if (finalSkillSum == 3)
            {
                CCCTimeFail_Delay = 30;

                
                if (GameManager.instance.tutorialNum == 1)
                {
                    tutoObj[17].SetActive(false);
                }

                // finalSkillTypeNum comes from the book chosen in BattleStart. Types 0, 1 and 2
                // each start their own hero attack and schedule the enemy's reply through
                // FinalSkillTest1. For any other value, such as 3, nothing is launched and FNSOn2
                // stays at 1.
                if (finalSkillTypeNum == 0)
                {
                    FNSOn2 = 0;
                    finalSkill.SetActive(false);
                    // The reply delay covers the attack animation: 8.5 s here, 9.5 s for type 1
                    // and 7.5 s for type 2. Invoke counts these seconds in scaled time, so at the
                    // x2 speed (1.4) the 8.5 s take about 6.1 real seconds.
                    Invoke("HeroFinalAttack", 0);
                    Invoke("FinalSkillTest1", 8.5f);
                }

                else if (finalSkillTypeNum == 1)
                {
                    FNSOn2 = 0;
                    finalSkill.SetActive(false);
                    Invoke("HeroFinalAttack2", 0);
                    Invoke("FinalSkillTest1", 9.5f);
                }

                else if (finalSkillTypeNum == 2)
                {
                    FNSOn2 = 0;
                    finalSkill.SetActive(false);
                    Invoke("HeroFinalAttack3", 0);
                    Invoke("FinalSkillTest1", 7.5f);
                }
            }

            // During the tutorial the countdown is frozen, so the window cannot time out there.
            if (GameManager.instance.tutorialNum == 0)
            {
                FNSTime_Delay2 -= Time.deltaTime;
            }
            // The bar treats 5 seconds as full. For example, 2.5 s left gives a fill of 0.5.
            FNSTimeBar.fillAmount = FNSTime_Delay2 * 1 / 5;
        }
    }
    /// <summary>
    /// The "x1" speed is the normal one. Audio pitch follows the speed.
    /// </summary>
    public void SpeedX1()
    {
        Time.timeScale = 1f;
        SoundManager.instance.myAudio.pitch = 1f;
    }
    /// <summary>
    /// Time.timeScale also scales Time.deltaTime and the Invoke delays, so at this speed the
    /// final-skill countdown and the FinalSkillTest1 reply both run 1.4 times faster in real time.
    /// </summary>
    public void SpeedX2()
    {
        // The "x2" speed is 1.4 times normal, and so is the pitch.
        Time.timeScale = 1.4f;
        SoundManager.instance.myAudio.pitch = 1.4f;
    }
    /// <summary>
    /// Invoked after the hero's final attack has played out, to give the enemy its turn. It uses
    /// the same odds table as the timeout path in CheckFNSTimeDraw.
    /// </summary>
    public void FinalSkillTest1()
    {
        // If the final attack already brought HP to 0 or below, the enemy gets no move.
        if (EnemyHp > 0)
        {
            if (EnemyHp >= EnemyFullHp / 2)
            {
                if (f_MskillGage == 10)
                {
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        if (E_AttackType <= 3)
                        {
                            // Unlike the timeout path, MonsterFChoice is reached here through
                            // Invoke, so the method name string must stay exact.
                            Invoke("MonsterFChoice", 0);
                        }
                        else if (E_AttackType == 4)
                        {
                            Invoke("MonsterDefend", 0);
                        }
                        else if (E_AttackType == 5)
                        {
                            Invoke("MonsterAttackUp", 0);
                        }
                        else if (E_AttackType >= 6)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        int roll = Random.Range(0, 3);

                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 0);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                    }
                }

                else if (f_MskillGage < 10)
                {
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                        else if (E_AttackType == 4)
                        {
                            Invoke("MonsterDefend", 0);
                        }
                        else if (E_AttackType >= 5)
                        {
                            Invoke("MonsterAttackUp", 0);
                        }
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 0);
                    }
                }
            }

            else if (EnemyHp <= EnemyFullHp / 2)
            {
                if (f_MskillGage == 10)
                {
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("MonsterFChoice", 0);
                        }
                        else if (E_AttackType == 4)
                        {
                            Invoke("MonsterDefend", 0);
                        }
                        else if (E_AttackType == 5)
                        {
                            Invoke("MonsterAttackUp", 0);
                        }
                        else if (E_AttackType >= 6)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        int roll = Random.Range(0, 3);

                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 0);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                    }
                }

                else if (f_MskillGage < 10)
                {
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("EnemyAttack", 0);
                        }
                        else if (E_AttackType == 4)
                        {
                            Invoke("MonsterDefend", 0);
                        }
                        else if (E_AttackType >= 5)
                        {
                            Invoke("MonsterAttackUp", 0);
                        }
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 0);
                    }
                }
            }
        }
    }
    //승리시
    public void ResultGame()
    {

        // battleOverNum = 1 marks the battle as over. battleTimeControl is cleared below, which
        // stops Update from running the battle timers.
        battleOverNum = 1;

        resultObject.SetActive(true);

        // The looping background track stops, so the victory sound plays on its own.
        SoundManager.instance.normalBg.GetComponent<AudioSource>().Stop();
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.victorySnd);

        // A win saves 0 to "battleSaveReset", while Gameover and GameFinall save 1.
        MainScene.instance.battleSaveReset = 0;
        PlayerPrefs.SetInt("battleSaveReset", MainScene.instance.battleSaveReset);

        battleTimeControl = 0;

        Rsp.SetActive(false);
        BattleR.SetActive(false);
        Chamx3[0].SetActive(false);
        Chamx3[1].SetActive(false);


        // The same flag reset as in BattleOver and Gameover: RSPOn goes back to 1 and the other
        // three phase flags to 0.
        RSPOn = 1;
        CCCOn = 0;
        FNSOn = 0;
        FNSOn2 = 0;

        resultObject.SetActive(true);
        // This shows the level from before any level-up below; it is rewritten after levelling.
        rLv.text = "" + GameManager.instance.heroLv;
        rGold.text = "" + EnemyMoney;
        rExp.text = "" + EnemyExp;

        // Only language indices 0-3 are covered. Any other value leaves both labels with their
        // previous text.
        if (MainScene.instance.mLanguage == 0)
        {
            resultLabel.text = "전투결과";
            resultOk.text = "확인";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            resultLabel.text = "Battle result";
            resultOk.text = "OK";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            resultLabel.text = "戦闘結果";
            resultOk.text = "確認";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            resultLabel.text = "战斗结果";
            resultOk.text = "确认";
        }


        // The rewards are added before the level check, so EnemyExp counts toward this fight's
        // level-up.
        GameManager.instance.gold += EnemyMoney;
        GameManager.instance.heroExp += EnemyExp;

        // lvupObject2 is only ever switched on here; the no-level-up path hides only lvupObject.
        if (GameManager.instance.heroExp >= GameManager.instance.FullExp)
        {
            lvupObject.SetActive(true);
            lvupObject2.SetActive(true);
        }
        else if (GameManager.instance.heroExp < GameManager.instance.FullExp)
        {
            lvupObject.SetActive(false);
        }




        // The hero gains at most two levels per victory. Each level subtracts the current FullExp,
        // then raises FullExp by 50, statPoint by 5 and FullHp by 100. For example, 90 + 180 exp
        // against a FullExp of 100 gives 170 left and FullExp 150, then 20 left and FullExp 200.
        // Any surplus beyond two levels stays in heroExp.
        if (GameManager.instance.heroExp >= GameManager.instance.FullExp)
        {

            GameManager.instance.heroExp = GameManager.instance.heroExp - GameManager.instance.FullExp;
            GameManager.instance.heroLv++;
            GameManager.instance.FullExp += 50;
            GameManager.instance.statPoint += 5;
            GameManager.instance.FullHp += 100;

            if (GameManager.instance.heroExp >= GameManager.instance.FullExp)
            {
                GameManager.instance.heroExp = GameManager.instance.heroExp - GameManager.instance.FullExp;
                GameManager.instance.heroLv++;
                GameManager.instance.FullExp += 50;
                GameManager.instance.statPoint += 5;
                GameManager.instance.FullHp += 100;
            }

            rLv.text = "" + GameManager.instance.heroLv;
            GameManager.instance.heroLvLabel.text = "" + GameManager.instance.heroLv;

            // Levelling up fully refills HP to the new FullHp. Without a level-up, HP is left as
            // the battle ended it.
            GameManager.instance.heroHp = GameManager.instance.FullHp;

            rHpLabel.text = GameManager.instance.heroHp + "/" + GameManager.instance.FullHp;
            rExpLabel.text = GameManager.instance.heroExp + "/" + GameManager.instance.FullExp;
            rheroHpBar.fillAmount = 1f * GameManager.instance.heroHp / GameManager.instance.FullHp;
            rheroExpBar.fillAmount = 1f * GameManager.instance.heroExp / GameManager.instance.FullExp;


            GameManager.instance.heroHpLabel.text = GameManager.instance.heroHp + "/" + GameManager.instance.FullHp;
            GameManager.instance.heroExpLabel.text = GameManager.instance.heroExp + "/" + GameManager.instance.FullExp;
            GameManager.instance.statPointLabel.text = "" + GameManager.instance.statPoint;
            GameManager.instance.heroExpBar.fillAmount = 1f * GameManager.instance.heroExp / GameManager.instance.FullExp;
            GameManager.instance.heroHpBar.fillAmount = 1f * GameManager.instance.heroHp / GameManager.instance.FullHp;
        }
        else if (GameManager.instance.heroExp < GameManager.instance.FullExp)
        {
            // Both paths refresh the result and field labels. rCoinLabel is only refreshed here,
            // and statPointLabel only in the level-up path.
            rHpLabel.text = GameManager.instance.heroHp + "/" + GameManager.instance.FullHp;
            rExpLabel.text = GameManager.instance.heroExp + "/" + GameManager.instance.FullExp;
            rheroHpBar.fillAmount = 1f * GameManager.instance.heroHp / GameManager.instance.FullHp;
            rheroExpBar.fillAmount = 1f * GameManager.instance.heroExp / GameManager.instance.FullExp;


            GameManager.instance.heroHpLabel.text = GameManager.instance.heroHp + "/" + GameManager.instance.FullHp;
            GameManager.instance.heroExpLabel.text = GameManager.instance.heroExp + "/" + GameManager.instance.FullExp;
            GameManager.instance.rCoinLabel.text = "" + GameManager.instance.GtempCoin;
            GameManager.instance.heroExpBar.fillAmount = 1f * GameManager.instance.heroExp / GameManager.instance.FullExp;
            GameManager.instance.heroHpBar.fillAmount = 1f * GameManager.instance.heroHp / GameManager.instance.FullHp;
        }
        
        // This refreshes which monsters on the current floor are visible. inGameMonLife is one
        // flat array laid out floor by floor: index 0 is the tutorial monster, and each floor's
        // block starts where the previous one ends. A value of 1 (set by BattleStart) hides the
        // monster, 0 shows it, and any other value leaves it as it was.
        if (MainScene.instance.stageFloor == 0)//튜토리얼용
        {
            if (GameManager.instance.inGameMonLife[0] == 1)
            {
                MonsterLifeManager.instance.monsteres[0].SetActive(false);
            }
            else if (GameManager.instance.inGameMonLife[0] == 0)
            {
                MonsterLifeManager.instance.monsteres[0].SetActive(true);
            }
        }
        else if (MainScene.instance.stageFloor == 1)
        {
            // Floor 1 uses inGameMonLife[1..11] for its 11 monsteres slots. monsteres is indexed
            // from 0 on every floor.
            for (int i = 0; i < 11; i++)
            {
                int lifeNum = i + 1;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 2)
        {
            // Floor 2 starts at 12 (1 + 11) and covers 43 monsters, so indices 12..54. Changing a
            // floor's count means moving the start offset of every later floor.
            for (int i = 0; i < 43; i++)
            {
                int lifeNum = i + 12;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 3)
        {
            for (int i = 0; i < 21; i++)
            {
                int lifeNum = i + 55;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 4)
        {
            // For example, on floor 4 the slot i = 4 reads inGameMonLife[80]. The floors run from
            // 76 to 141 here, then 142, 183, 227, 298 and 332 for floors 5 to 9. A floor outside
            // 0-9 updates nothing.
            for (int i = 0; i < 66; i++)
            {
                int lifeNum = i + 76;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 5)
        {
            for (int i = 0; i < 41; i++)
            {
                int lifeNum = i + 142;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 6)
        {
            for (int i = 0; i < 44; i++)
            {
                int lifeNum = i + 183;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 7)
        {
            for (int i = 0; i < 71; i++)
            {
                int lifeNum = i + 227;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 8)
        {
            for (int i = 0; i < 34; i++)
            {
                int lifeNum = i + 298;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
        else if (MainScene.instance.stageFloor == 9)
        {
            for (int i = 0; i < 34; i++)
            {
                int lifeNum = i + 332;
                if (GameManager.instance.inGameMonLife[lifeNum] == 1)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(false);
                }
                else if (GameManager.instance.inGameMonLife[lifeNum] == 0)
                {
                    MonsterLifeManager.instance.monsteres[i].SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Opens the battle that BattleOver closes, once MonsterManager has passed the enemy in and the
    /// fade has run: the monster is marked beaten, the timers start and the first round opens.
    /// </summary>
    public void BattleStart()
    {
        // The monster is marked and saved as soon as the battle opens. The key is built from
        // EnemyNum, so it matches the index ResultGame reads when it hides beaten monsters.
        GameManager.instance.inGameMonLife[EnemyNum] = 1;
        PlayerPrefs.SetInt("inGameMonLife[" + EnemyNum + "]", 1);
        battleOverNum = 0;
        // This enables Update's timer checks outside the tutorial. Every way out of the battle
        // sets it back to 0.
        battleTimeControl = 1;
        // The book chosen: 0 final attack, 1 volcano, 2 heal, 3 none.
        finalSkillTypeNum = GameManager.instance.finalBookNum;
        GameManager.instance.BattleUI[0].SetActive(true);
        GameManager.instance.BattleUI[1].SetActive(true);
        battleBlack.SetActive(true);
        // Only the sprite at EnemyListNum is shown. BattleOver hides every entry in EnemyNumB.
        EnemyNumB[EnemyListNum].SetActive(true);
        bMLvLabel.text = "" + EnemyLv;
        bHeroLvLabel.text = "" + GameManager.instance.heroLv;
        FadeFalse();
        // The fade is hidden first, and then the first round opens.
        FirstRSP();
    }
    /// <summary>
    /// Returns from a battle to the field. It restores the UI, music and speed, clears the buffs
    /// and the phase flags, and rewrites the field labels from GameManager's current values.
    /// </summary>
    public void BattleOver()
    {

        battleOverNum = 1;

        // After the last boss, the event dialog opens and the boss BGM starts; after any other
        // battle the normal track comes back below.
        if (EventFloorManager.instance.LastBossNum == 1)
        {
            EventFloorManager.instance.eventDiaBlock.SetActive(true);
            EventFloorManager.instance.eventDialog.SetActive(true);
            SoundManager.instance.normalBg.GetComponent<AudioSource>().clip = SoundManager.instance.BossBgm;
            SoundManager.instance.normalBg.GetComponent<AudioSource>().Play();
        }

        battleTimeControl = 0;

        Rsp.SetActive(false);
        BattleR.SetActive(false);
        Chamx3[0].SetActive(false);
        Chamx3[1].SetActive(false);

        // The same phase-flag reset as in ResultGame and Gameover.
        RSPOn = 1;
        CCCOn = 0;
        FNSOn = 0;
        FNSOn2 = 0;

        // The speed toggle goes back to its first button, in step with timeScale being reset to 1
        // below.
        speed2x[0].SetActive(true);
        speed2x[1].SetActive(false);
        battleBlack.SetActive(false);
        // Both sides' buffs and their counters are cleared, so no buff carries into the next
        // fight.
        heroATKInB = 0;
        heroDEFInB = 0;

        EnemyATKInB = 0;
        EnemyDEFInB = 0;

        H_defCountNum = 0;
        H_atkCountNum = 0;

        E_defCountNum = 0;
        E_atkCountNum = 0;

        // The totals are rebuilt from base stats plus the three gear slots before the attack and
        // defence labels below show them.
        GameManager.instance.totalAtk = GameManager.instance.heroAtk + GameManager.instance.weaponATK + GameManager.instance.armorATK + GameManager.instance.ringATK;
        GameManager.instance.totalDef = GameManager.instance.heroDfn + GameManager.instance.weaponDEF + GameManager.instance.armorDEF + GameManager.instance.ringDEF;

        if (EventFloorManager.instance.LastBossNum != 1)
        {
            SoundManager.instance.normalBg.GetComponent<AudioSource>().clip = SoundManager.instance.nonBattleBg;
            SoundManager.instance.normalBg.GetComponent<AudioSource>().Play();
        }

        GameManager.instance.NormalUI[0].SetActive(true);
        GameManager.instance.NormalUI[1].SetActive(true);
        GameManager.instance.BattleUI[0].SetActive(false);
        GameManager.instance.BattleUI[1].SetActive(false);

        // Speed and pitch go back to normal even if the battle ran at x2.
        Time.timeScale = 1f;
        SoundManager.instance.myAudio.pitch = 1f;

        GameManager.instance.heroLvLabel.text = "" + GameManager.instance.heroLv;
        // These labels use " / " with spaces, unlike the "/" that ResultGame writes, and they
        // overwrite it on return.
        GameManager.instance.heroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;
        GameManager.instance.heroExpLabel.text = GameManager.instance.heroExp + " / " + GameManager.instance.FullExp;
        GameManager.instance.heroAtkLabel.text = "" + GameManager.instance.totalAtk;
        GameManager.instance.heroDfnLabel.text = "" + GameManager.instance.totalDef;
        GameManager.instance.goldLabel.text = "" + GameManager.instance.gold;
        GameManager.instance.heroNormalKeyLabel.text = "" + GameManager.instance.normalKey;
        GameManager.instance.heroRareKeyLabel.text = "" + GameManager.instance.rareKey;
        GameManager.instance.heroUniqeKeyLabel.text = "" + GameManager.instance.uniqeKey;
        GameManager.instance.statPointLabel.text = "" + GameManager.instance.statPoint;
        GameManager.instance.floorNumLabel.text = "" + GameManager.instance.FloorNum;

        GameManager.instance.heroHpBar.fillAmount = GameManager.instance.heroHp * 1f / GameManager.instance.FullHp;
        GameManager.instance.heroExpBar.fillAmount = GameManager.instance.heroExp * 1f / GameManager.instance.FullExp;

        // Every enemy sprite is hidden, not just the one BattleStart showed.
        for (int i = 0; i < EnemyNumB.Length; i++)
        {
            EnemyNumB[i].SetActive(false);
        }

        // StatReset runs last, after all the labels have been written.
        GameManager.instance.StatReset();
    }
    public void FadeFalse()
    {
        BattleFade.SetActive(false);
    }
    /// <summary>
    /// Ends the run on a defeat: it plays the game-over sound, saves flags that send the next load
    /// to the title, shows the game-over panel in the chosen language and starts a countdown that
    /// finishes by showing gameOverBlack.
    /// </summary>
    public void Gameover()
    {

        // GameOverBtn is shown only when fewer than 20 coins are left. That is the same 20 that
        // goLabel4 shows as "-20".
        if (GameManager.instance.GtempCoin < 20)
        {
            GameManager.instance.GameOverBtn.SetActive(true);
        }
        else
        {
            GameManager.instance.GameOverBtn.SetActive(false);
        }



        SoundManager.instance.normalBg.GetComponent<AudioSource>().Stop();
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.gameOverSnd);




        // timeScale is reset before Count starts. WaitForSeconds runs in scaled time, so each
        // countdown step then lasts 2 real seconds.
        Time.timeScale = 1f;
        SoundManager.instance.myAudio.pitch = 1f;

        // Saving 1 to "battleSaveReset" is the opposite of the 0 that ResultGame saves on a win.
        MainScene.instance.battleSaveReset = 1;
        PlayerPrefs.SetInt("battleSaveReset", MainScene.instance.battleSaveReset);


        // "MapNumLoding" is set to "MainTitle" for the next load. "gameStart" is also saved as 0
        // below.
        PlayerPrefs.SetString("MapNumLoding", "MainTitle");


        battleTimeControl = 0;

        Rsp.SetActive(false);
        BattleR.SetActive(false);
        Chamx3[0].SetActive(false);
        Chamx3[1].SetActive(false);

        RSPOn = 1;
        CCCOn = 0;
        FNSOn = 0;
        FNSOn2 = 0;

        gameOver.SetActive(true);

        if (MainScene.instance.mLanguage == 0)
        {
            goLabel1.text = "당신의 의지, 이곳에 잠들다..";
            goLabel2.text = "다시, 의지를 불태워라!!";
            goLabel3.text = "세이브 파일 초기화 방지";
            goLabel4.text = "-20";
            goLabel5.text = "남은 코인의 갯수는?";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            goLabel1.text = "Your will sleeps here....";
            goLabel2.text = "Burn your will again!!";
            goLabel3.text = "Prevent save file initialization";
            goLabel4.text = "-20";
            goLabel5.text = "How many coins left?";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            goLabel1.text = "あなたの意志、ここで挫ける";
            goLabel2.text = "もう一度、意志を燃やせ！！";
            goLabel3.text = "セーブデータ初期化防止";
            goLabel4.text = "-20";
            goLabel5.text = "残っているコインの数は？";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            goLabel1.text = "您的意志，睡在这里..";
            goLabel2.text = "重新，激奋意志！！";
            goLabel3.text = "预防保存文档初始化";
            goLabel4.text = "-20";
            goLabel5.text = "剩下的游戏币是？";
        }

        goLabel6.text = "" + GameManager.instance.GtempCoin;
        countNum.text = "5";

        MainScene.instance.gameStart = 0;
        PlayerPrefs.SetInt("gameStart", MainScene.instance.gameStart);
        

        // The countdown starts after the panel and labels are set, because Count overwrites
        // countNum at each step.
        StartCoroutine(Count());
    }
    /// <summary>
    /// Counts from 5 down to 0, with a button sound and a 2-second wait at each step, so 12 seconds
    /// in all before gameOverBlack appears.
    /// </summary>
    IEnumerator Count()
    {
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "5";
        yield return new WaitForSeconds(2);
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "4";
        yield return new WaitForSeconds(2);
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "3";
        yield return new WaitForSeconds(2);
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "2";
        yield return new WaitForSeconds(2);
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "1";
        yield return new WaitForSeconds(2);
        SoundManager.instance.myAudio.PlayOneShot(SoundManager.instance.btnSound);
        countNum.text = "0";
        yield return new WaitForSeconds(2);

        gameOverBlack.SetActive(true);
    }

    /// <summary>
    /// Saves the same flags as Gameover, but shows gameOverBlack at once, with no sound and no
    /// countdown.
    /// </summary>
    public void GameFinall()
    {

        MainScene.instance.battleSaveReset = 1;
        PlayerPrefs.SetInt("battleSaveReset", MainScene.instance.battleSaveReset);

        PlayerPrefs.SetString("MapNumLoding", "MainTitle");

        MainScene.instance.gameStart = 0;
        PlayerPrefs.SetInt("gameStart", MainScene.instance.gameStart);

        gameOverBlack.SetActive(true);
    }
    public void GametoTitle()
    {
    }
    /// <summary>
    /// Shows or hides two independent sets of six blockers: one by the current f_skillGage, one by
    /// the hero's level.
    /// </summary>
    public void SkillBlock()
    {
        // The gauge is matched by exact equality in steps of 0.5. Any value not listed here, such
        // as 0.7 or a negative value after the timeout penalty, leaves the gauge blockers as they
        // were.
        if (f_skillGage == 0f)
        {
            skillBlockBtn[0].SetActive(true);
            skillBlockBtn[1].SetActive(true);
            skillBlockBtn[2].SetActive(true);
            skillBlockBtn[3].SetActive(true);
            skillBlockBtn[4].SetActive(true);
            skillBlockBtn[5].SetActive(true);
        }
        else if (f_skillGage == 0.5)
        {
            skillBlockBtn[0].SetActive(false);
            skillBlockBtn[1].SetActive(true);
            skillBlockBtn[2].SetActive(true);
            skillBlockBtn[3].SetActive(true);
            skillBlockBtn[4].SetActive(true);
            skillBlockBtn[5].SetActive(true);
        }
        else if (f_skillGage == 1f)
        {
            skillBlockBtn[0].SetActive(false);
            skillBlockBtn[1].SetActive(false);
            skillBlockBtn[2].SetActive(false);
            skillBlockBtn[3].SetActive(false);
            skillBlockBtn[4].SetActive(false);
            skillBlockBtn[5].SetActive(true);
        }
        else if (f_skillGage == 1.5 || f_skillGage == 2f || f_skillGage == 2.5f)
        {
            skillBlockBtn[0].SetActive(false);
            skillBlockBtn[1].SetActive(false);
            skillBlockBtn[2].SetActive(false);
            skillBlockBtn[3].SetActive(false);
            skillBlockBtn[4].SetActive(false);
            skillBlockBtn[5].SetActive(true);
        }
        else if (f_skillGage >= 3f)
        {
            skillBlockBtn[0].SetActive(false);
            skillBlockBtn[1].SetActive(false);
            skillBlockBtn[2].SetActive(false);
            skillBlockBtn[3].SetActive(false);
            skillBlockBtn[4].SetActive(false);
            skillBlockBtn[5].SetActive(false);
        }

        // Level blockers lift at levels 3, 5, 10, 12, 15 and 20, one slot at each level. For
        // example, level 11 hides slots 0-2 and keeps 3-5.
        if (GameManager.instance.heroLv < 3)
        {
            // During the tutorial the first slot is uncovered even below level 3. Any tutorialNum
            // other than 0 or 1 leaves it as it was.
            if (GameManager.instance.tutorialNum == 0)
            {
                skillLVBlockBtn[0].SetActive(true);
            }
            else if (GameManager.instance.tutorialNum == 1)
            {
                skillLVBlockBtn[0].SetActive(false);
            }
            skillLVBlockBtn[1].SetActive(true);
            skillLVBlockBtn[2].SetActive(true);
            skillLVBlockBtn[3].SetActive(true);
            skillLVBlockBtn[4].SetActive(true);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv == 3 || GameManager.instance.heroLv == 4)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(true);
            skillLVBlockBtn[2].SetActive(true);
            skillLVBlockBtn[3].SetActive(true);
            skillLVBlockBtn[4].SetActive(true);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv == 5 || GameManager.instance.heroLv == 6 || GameManager.instance.heroLv == 7 || GameManager.instance.heroLv == 8 || GameManager.instance.heroLv == 9)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(false);
            skillLVBlockBtn[2].SetActive(true);
            skillLVBlockBtn[3].SetActive(true);
            skillLVBlockBtn[4].SetActive(true);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv == 10 || GameManager.instance.heroLv == 11)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(false);
            skillLVBlockBtn[2].SetActive(false);
            skillLVBlockBtn[3].SetActive(true);
            skillLVBlockBtn[4].SetActive(true);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv == 12 || GameManager.instance.heroLv == 13 || GameManager.instance.heroLv == 14)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(false);
            skillLVBlockBtn[2].SetActive(false);
            skillLVBlockBtn[3].SetActive(false);
            skillLVBlockBtn[4].SetActive(true);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv == 15 || GameManager.instance.heroLv == 16 || GameManager.instance.heroLv == 17 || GameManager.instance.heroLv == 18 || GameManager.instance.heroLv == 19)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(false);
            skillLVBlockBtn[2].SetActive(false);
            skillLVBlockBtn[3].SetActive(false);
            skillLVBlockBtn[4].SetActive(false);
            skillLVBlockBtn[5].SetActive(true);
        }
        else if (GameManager.instance.heroLv >= 20)
        {
            skillLVBlockBtn[0].SetActive(false);
            skillLVBlockBtn[1].SetActive(false);
            skillLVBlockBtn[2].SetActive(false);
            skillLVBlockBtn[3].SetActive(false);
            skillLVBlockBtn[4].SetActive(false);
            skillLVBlockBtn[5].SetActive(false);
        }
    }
    public void CoinBuy()
    {
    }
    /// <summary>
    /// Ends the tutorial and saves that. From the next frame, Update takes the normal path, which
    /// needs battleTimeControl == 1, and the final-skill countdown in CheckFNSTimeDraw starts
    /// running.
    /// </summary>
    public void TutoCancel()
    {

        GameManager.instance.tutorialNum = 0;
        PlayerPrefs.SetInt("MaintutoNum", 0);
    }
    /// <summary>
    /// The five battle checks run in a fixed order, with the final-skill window first. Any
    /// tutorialNum other than 0 or 1 runs none of them.
    /// </summary>
    private void Update()
    {
        if (GameManager.instance.tutorialNum == 0)
        {
            // After ResultGame, BattleOver or Gameover clears this flag, all battle timers stop.
            if (battleTimeControl == 1)
            {
                CheckFNSTimeDraw();
                CheckFNSTime();
                CheckRSPTime();
                CheckCCCTime();
                CheckCCCTimeFail();
            }
        }
        else if (GameManager.instance.tutorialNum == 1)
        {
            // In the tutorial only the final-skill checks run, and they run whether or not
            // battleTimeControl is set.
            CheckFNSTimeDraw();
            CheckFNSTime();
        }
    }
}
