/*
 * Drives one round of the battle: FirstRSP resets the Rsp choice panel, its timers and the dialog,
 * then refreshes every HP, stat and skill-gauge display. It also counts down the hero's and
 * monster's buff and status counters by one per call. Each hero attack method works out damage
 * from the shared attack and buff fields and lowers EnemyHp. It then moves both skill gauges and
 * either schedules ResultGame or hands control on. Ordinary attacks go to DrawEnemyAttackSissor,
 * which picks the monster's reply and schedules it by name with Invoke one second later.
 * HeroSpearAttackCham skips the monster's reply and schedules FirstRSP directly, so the counters
 * tick again at the next round.
 */
using UnityEngine;

public partial class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Resets the per-round state and redraws the battle UI. It runs at the start of each round,
    /// including the one HeroSpearAttackCham schedules 1.2 seconds after a hit that leaves the
    /// monster alive. Every duration counter it touches drops by one per call, so a counter of N
    /// covers N calls of this method.
    /// </summary>
    public void FirstRSP()
    {
        //튜토리얼 눈치 try.
        FirstRSPNum++;
        // Tutorial overlays apply only while tutorialNum is 1. tutoChoiceNum selects which label
        // and object to show for that step. Values other than 0 to 3 add nothing.
        if (GameManager.instance.tutorialNum == 1)
        {
            //눈치보기1
            if (tutoChoiceNum == 0)
            {
                tutoLabel[4].SetActive(true);
                tutoObj[8].SetActive(true);
                tutoObj[0].SetActive(false);
            }
            else if (tutoChoiceNum == 1)
            {
                tutoLabel[8].SetActive(true);
                tutoObj[13].SetActive(true);
                tutoObj[15].SetActive(false);
            }
            else if (tutoChoiceNum == 2)
            {
                // Forces the hero gauge full and the final skill type to 0, so this tutorial step
                // can always show the final skill no matter how the earlier rounds went.
                f_skillGage = 10f;
                finalSkillTypeNum = 0;
                tutoLabel[10].SetActive(true);
                tutoObj[0].SetActive(true);
            }
            else if (tutoChoiceNum == 3)
            {
                tutoLabel[16].SetActive(true);
                tutoLabel[18].SetActive(false);
                tutoObj[0].SetActive(true);
            }

        }

        // Gameover is only scheduled 0.2 seconds ahead. The rest of this method still runs now, so
        // the round UI is built before Gameover fires.
        if (GameManager.instance.heroHp <= 0)
        {
            Invoke("Gameover", 0.2f);
        }
        // Hides all six hero skill-selection objects, and the next line clears the monster's
        // chosen reply from the last round.
        for (int i = 0; i < 6; i++)
        {
            heroskillSelect[i].SetActive(false);
        }
        E_AttackType = 0;

        for (int i = 0; i < 7; i++)
        {
            DialogBattle[i].SetActive(false);
        }

        // The integer overload of Random.Range excludes its upper bound, so the value is 0 to 6.
        // That matches the seven DialogBattle entries, which were all hidden just above, so
        // exactly one line is shown.
        DialogBattleNum = Random.Range(0, 7);

        if (DialogBattleNum == 0)
        {
            DialogBattle[0].SetActive(true);
        }
        else if (DialogBattleNum == 1)
        {
            DialogBattle[1].SetActive(true);
        }
        else if (DialogBattleNum == 2)
        {
            DialogBattle[2].SetActive(true);
        }
        else if (DialogBattleNum == 3)
        {
            DialogBattle[3].SetActive(true);
        }
        else if (DialogBattleNum == 4)
        {
            DialogBattle[4].SetActive(true);
        }
        else if (DialogBattleNum == 5)
        {
            DialogBattle[5].SetActive(true);
        }
        else if (DialogBattleNum == 6)
        {
            DialogBattle[6].SetActive(true);
        }


        // Shows the choice panel and hides the result panel along with both Chamx3 objects.
        Rsp.SetActive(true);
        BattleR.SetActive(false);

        Chamx3[0].SetActive(false);
        Chamx3[1].SetActive(false);

        // Reloads the round timers to their starting values on every call: 10 seconds for the Rsp
        // choice, 5 and 30 for the CCC pair, and 5 for each FNS timer. Only RSPOn is left on.
        RSPOn = 1;
        RSPTime_Delay = 10f;

        CCCOn = 0;
        CCCTime_Delay = 5f;
        CCCTimeFail_Delay = 30f;


        FNSOn = 0;
        FNSTime_Delay = 5f;

        FNSOn2 = 0;
        FNSTime_Delay2 = 5f;



        // Multiplying by 1f makes the division a float one, so the fill is a fraction and not an
        // integer quotient. For example, 30 / 120 gives 0.25.
        bMHpBar.fillAmount = (EnemyHp * 1f) / EnemyFullHp;

        // Same float division for the hero bar. For example, 45 of 60 HP fills 0.75.
        bHeroHpBar.fillAmount = (GameManager.instance.heroHp * 1f) / GameManager.instance.FullHp;

        // The monster and hero HP labels use the form current / full, such as 45 / 60.
        bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;
        bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;

        //여기서 방어력 max - 카운트

        if (H_defCountNum <= 1)
        {
            // Countdown pattern repeated below for each buff and status. A value of 1 or less
            // means the effect ends now: the counter goes to 0, the icon is hidden and the buff
            // amount is cleared. A higher value just loses one. For example, 3 becomes 2 and stays
            // active, while 1 becomes 0 and heroDEFInB is reset.
            H_defCountNum = 0;
            SkillIcon[0].SetActive(false);
            defLabel.text = "" + H_defCountNum;
            heroDEFInB = 0;
        }
        else if (H_defCountNum > 1)
        {
            H_defCountNum--;
            defLabel.text = "" + H_defCountNum;
        }

        //여기서 공격력 max-카운트

        if (H_atkCountNum <= 1)
        {
            // Attack-buff countdown. When it expires it clears heroATKInB, which stops adding to
            // both the displayed attack and the damage formulas in the attack methods.
            H_atkCountNum = 0;
            SkillIcon[1].SetActive(false);
            heroATKInB = 0;
            atkLabel.text = "" + H_atkCountNum;
        }
        else if (H_atkCountNum > 1)
        {
            H_atkCountNum--;
            atkLabel.text = "" + H_atkCountNum;
        }





        // Both labels are written once more here, so they show the counters' final values for this
        // round whichever branch ran.
        atkLabel.text = "" + H_atkCountNum;
        defLabel.text = "" + H_defCountNum;

        // Adding 0.5 before the int cast rounds the buff half up for positive values. For example,
        // totalDef 12 with a buff of 2.5 shows 15, and with 2.4 shows 14.
        int heroDef = GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f);
        bHeroDfnLabel.text = "" + heroDef;


        int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f);
        bHeroAtkLabel.text = "" + heroAtk;

        // The power-up marker is shown while any attack buff remains and hidden once the countdown
        // above has cleared it to 0.
        if (heroATKInB > 0)
        {
            PowerUpObj.SetActive(true);

        }
        else if (heroATKInB == 0)
        {
            PowerUpObj.SetActive(false);
        }



        //몬스터

        //여기서 방어력 max - 카운트

        if (E_defCountNum <= 1)
        {
            // Same countdown for the monster's defense buff. The else branch's >= 1 test is only
            // reached for values above 1, because 1 is taken by the first branch.
            E_defCountNum = 0;
            SkillIcon[2].SetActive(false);
            E_defLabel.text = "" + E_defCountNum;
            EnemyDEFInB = 0;
        }
        else if (E_defCountNum >= 1)
        {
            E_defCountNum--;
            E_defLabel.text = "" + E_defCountNum;
        }

        //여기서 공격력 max-카운트

        if (E_atkCountNum <= 1)
        {
            // Clearing EnemyATKInB here also matters to DrawEnemyAttack and DrawEnemyAttackSissor.
            // Those treat both monster buffs at 0 as the unbuffed case.
            E_atkCountNum = 0;
            SkillIcon[3].SetActive(false);
            EnemyATKInB = 0;
            E_atkLabel.text = "" + E_atkCountNum;
        }
        else if (E_atkCountNum >= 1)
        {
            E_atkCountNum--;
            E_atkLabel.text = "" + E_atkCountNum;
        }

        //필살기 시스템

        f_skillBar.fillAmount = (f_skillGage * 1f) / f_Full_skillGage;
        // Both gauges range from 0 to 10 in the attack methods shown: the hero gauge is cut and
        // floored at 0, and the monster gauge is raised and capped at exactly 10. The fill divides
        // by the matching full value.
        f_MskillBar.fillAmount = (f_MskillGage * 1f) / f_Full_MskillGage;

        // The final skill is usable only when the gauge equals exactly 10. Because the attack
        // methods cap at 10f, a full gauge lands on that exact value. Anything below, such as 9.5
        // after one spear hit, keeps skillBlock over the button.
        if (f_skillGage == 10f)
        {
            skillBlock.SetActive(false);
            FinalEffect2[0].SetActive(true);
        }
        else if (f_skillGage < 10f)
        {
            skillBlock.SetActive(true);
            FinalEffect2[0].SetActive(false);
        }

        // Monster gauge glow, using the same exact-10 test. DrawEnemyAttack and
        // DrawEnemyAttackSissor use the same value to decide whether MonsterFChoice can be chosen.
        if (f_MskillGage == 10f)
        {
            FinalEffect2[1].SetActive(true);
        }
        else if (f_MskillGage < 10f)
        {
            FinalEffect2[1].SetActive(false);
        }

        // Hides the final-skill window and clears its three running sums, so each round's final
        // skill starts counting from zero.
        finalSkill.SetActive(false);

        finalSkillSumNum1 = 0;
        finalSkillSumNum2 = 0;
        finalSkillSumNum3 = 0;

        //여기서 스킬타입 표시 - 0. 공격 1. 화염 2. 회복

        if (finalSkillTypeNum == 0)
        {

            // Skill type 0: shows the first attack object and hides the first object of the other
            // two types, then hides the attack type's other three objects. Types 1 and 2 below
            // follow the same layout with volcanoObj and healObj.
            finalAttackObj[0].SetActive(true);
            volcanoObj[0].SetActive(false);
            healObj[0].SetActive(false);

            //  끔
            finalAttackObj[1].SetActive(false);
            finalAttackObj[2].SetActive(false);
            finalAttackObj[3].SetActive(false);
        }
        else if (finalSkillTypeNum == 1)
        {
            // Skill type 1 uses volcanoObj in the same layout.
            finalAttackObj[0].SetActive(false);
            volcanoObj[0].SetActive(true);
            healObj[0].SetActive(false);

            //  끔
            volcanoObj[1].SetActive(false);
            volcanoObj[2].SetActive(false);
            volcanoObj[3].SetActive(false);

        }
        else if (finalSkillTypeNum == 2)
        {
            // Skill type 2 uses healObj in the same layout. A type outside 0 to 2 leaves all of
            // these objects as they were.
            finalAttackObj[0].SetActive(false);
            volcanoObj[0].SetActive(false);
            healObj[0].SetActive(true);

            //  끔
            healObj[1].SetActive(false);
            healObj[2].SetActive(false);
            healObj[3].SetActive(false);

        }

        //블락시
        if (MonsterAtkCancel <= 1)
        {
            // The monster's attack-cancel status. While this stays at 1 or more, each hero attack
            // method sets its damage to 0. When the count is above 1, the remaining count appears
            // on E_QuestionLabel.
            SkillIcon[4].SetActive(false);
            MonsterAtkCancel = 0;
        }
        else if (MonsterAtkCancel > 1)
        {
            MonsterAtkCancel--;
            E_QuestionLabel.text = "" + MonsterAtkCancel;
        }


        //반사중

        if (MonsterReflect <= 1)
        {
            // The monster's reflect status. While it is 1 or more, each hero attack method
            // schedules HeroDamLabel2 and plays the Reflect animation.
            MonsterReflect = 0;
            SkillIcon[5].SetActive(false);
        }
        else if (MonsterReflect > 1)
        {
            MonsterReflect--;
            E_QuestionLabel2.text = "" + MonsterReflect;
        }

        //최후의 분노 중

        if (MonsterFinalCancel <= 1)
        {
            // While this status lasts, FinalBlockItem2 stays visible and the FinalCancel animation
            // is triggered again each round. When it runs out, the block item is hidden.
            MonsterFinalCancel = 0;
            SkillIcon[6].SetActive(false);
            FinalBlockItem2.SetActive(false);
        }
        else if (MonsterFinalCancel > 1)
        {
            MonsterFinalCancel--;
            E_QuestionLabel3.text = "" + MonsterFinalCancel;
            FinalBlockItem2.SetActive(true);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("FinalCancel");
        }


        //피흡회 효과 중
        if (MonsterBloodAbsorb <= 1)
        {
            // Countdown for the monster's blood-absorb status. Its remaining count shows on
            // E_QuestionLabel4.
            MonsterBloodAbsorb = 0;
            SkillIcon[7].SetActive(false);

        }
        else if (MonsterBloodAbsorb > 1)
        {
            MonsterBloodAbsorb--;
            E_QuestionLabel4.text = "" + MonsterBloodAbsorb;

        }



        // Each round starts on attack type 0 with only its marker shown. Tutorial steps 1 and 2
        // then hide all three markers.
        AttackType = 0;
        AtkTypeObj[0].SetActive(true);
        AtkTypeObj[1].SetActive(false);
        AtkTypeObj[2].SetActive(false);


        if (tutoChoiceNum == 1)
        {
            AttackType = 0;
            AtkTypeObj[0].SetActive(false);
            AtkTypeObj[1].SetActive(false);
            AtkTypeObj[2].SetActive(false);
        }

        // Tutorial step 2 also re-forces a full gauge and type 0 after the gauge display above has
        // run. It removes both final-block objects, so the final skill is open in that step.
        if (tutoChoiceNum == 2)
        {
            AttackType = 0;
            AtkTypeObj[0].SetActive(false);
            AtkTypeObj[1].SetActive(false);
            AtkTypeObj[2].SetActive(false);
            f_skillGage = 10f;
            finalSkillTypeNum = 0;
            skillBlock.SetActive(false);
            FinalBlockItem.SetActive(false);
            FinalBlockItem2.SetActive(false);
        }



        // The prompt follows the selected language. An mLanguage value outside 0 to 3 leaves the
        // previous text in place.
        if (MainScene.instance.mLanguage == 0)
        {
            heroDialog.text = "뭘 내야할까?";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            heroDialog.text = "What should I show?";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            heroDialog.text = "どれを出そうか？";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            heroDialog.text = "该要出什么？";
        }

        // Resets the hero dialog counter and closes the skill window opened in the last round.
        heroDialogNum = 0;
        SkillWindow.SetActive(false);

        // The monster's shown stats use the same half-up rounding of their buffs as the hero's.
        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        // Once the battle is over, the panels just opened are hidden again and the CCC and FNS
        // flags are left off. The timers set above keep their reloaded values.
        if (battleOverNum == 1)
        {
            Rsp.SetActive(false);
            BattleR.SetActive(false);
            Chamx3[0].SetActive(false);
            Chamx3[1].SetActive(false);
            RSPOn = 1;


            CCCOn = 0;


            FNSOn = 0;


            FNSOn2 = 0;

        }
    }

    /// <summary>
    /// Chooses the monster's reply and schedules it with Invoke 1 second later; exactly one of
    /// MonsterAttackUp, MonsterFChoice, MonsterDefend or EnemyAttack is picked. The split at
    /// EnemyFullHp / 2 uses integer division, so with 101 full HP the cut is 50 and 50 HP counts as
    /// the upper half. Both halves contain the same branches, so a change meant for one half has to
    /// be made there alone.
    /// </summary>
    public void DrawEnemyAttack()
    {
        //50프로이상
        if (EnemyHp >= EnemyFullHp / 2)
        {
            // A monster whose base attack is no higher than the hero's total defense never rolls
            // E_AttackType in this branch. It keeps the 0 that FirstRSP set.
            if (EnemyAtk <= GameManager.instance.totalDef)
            {
                if (f_MskillGage == 10f)
                {
                    // With a full gauge and neither buff active, the monster always raises its
                    // attack first.
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0f || EnemyATKInB > 0f)
                    {
                        // With any buff active, the roll of 0, 1 or 2 gives MonsterFChoice two
                        // times in three and EnemyAttack one time in three.
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }
                }
                else if (f_MskillGage < 10)
                {
                    // Below a full gauge, an unbuffed monster raises its attack. A buffed one
                    // attacks normally.
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
            else
            {

                //0.안내게 1.창기피 2.화염기피 3.스톤 기피  4.몬스터 강화방어 5. 몬스터 강강

                if (f_MskillGage == 10f)
                {
                    // With a full gauge and a stronger monster, E_AttackType is 0 to 6. If neither
                    // buff is active, 0 to 3 pick MonsterFChoice (4 in 7), 4 picks MonsterDefend,
                    // 5 picks MonsterAttackUp and 6 picks EnemyAttack.
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType == 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                        else if (E_AttackType >= 6)
                        {
                            // Only E_AttackType 6 reaches this plain attack. It is stored in the
                            // field before the branch is chosen.
                            Invoke("EnemyAttack", 1f);
                        }
                    }

                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        //0-2 선택
                        int roll = Random.Range(0, 3);
                        // When a buff is active, E_AttackType is still stored, but the choice
                        // comes from this separate roll: 0 or 1 picks MonsterFChoice and 2 picks
                        // EnemyAttack.
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }

                    }

                }
                else if (f_MskillGage < 10f)
                {
                    // Below a full gauge, the range is 0 to 5 and MonsterFChoice is never picked.
                    // For an unbuffed monster, 0 to 3 give EnemyAttack (4 in 6), 4 gives
                    // MonsterDefend and 5 gives MonsterAttackUp.
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            //여기서 대응방어
                            Invoke("EnemyAttack", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType >= 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                    }
                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        // A buffed monster below a full gauge always attacks normally.
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
        }
        //50프로이하
        else if (EnemyHp < EnemyFullHp / 2)
        {
            // Lower-half branch: the same choices and odds as the upper half above.
            if (EnemyAtk <= GameManager.instance.totalDef)
            {
                if (f_MskillGage == 10f)
                {
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0f || EnemyATKInB > 0f)
                    {
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }
                }
                else if (f_MskillGage < 10)
                {
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
            else
            {

                //0.안내게 1.창기피 2.화염기피 3.스톤 기피  4.몬스터 강화방어 5. 몬스터 강강

                if (f_MskillGage == 10f)
                {
                    // Same 0 to 6 mapping as in the upper half.
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType == 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                        else if (E_AttackType >= 6)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }

                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        //0-2 선택
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }

                    }

                }
                else if (f_MskillGage < 10f)
                {
                    // Same 0 to 5 mapping as in the upper half.
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            //여기서 대응방어
                            Invoke("EnemyAttack", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType >= 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                    }
                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the same HP split, conditions, rolls and one-second Invoke calls as DrawEnemyAttack,
    /// branch for branch. HeroSpearAttack, HeroBeamAtk and HeroBloodAtk call this one when the
    /// monster survives.
    /// </summary>
    public void DrawEnemyAttackSissor()
    {
        // Upper half by integer division of EnemyFullHp, as in DrawEnemyAttack.
        if (EnemyHp >= EnemyFullHp / 2)
        {
            if (EnemyAtk <= GameManager.instance.totalDef)
            {
                if (f_MskillGage == 10f)
                {
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0f || EnemyATKInB > 0f)
                    {
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }
                }
                else if (f_MskillGage < 10)
                {
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
            else
            {

                //0.안내게 1.창기피 2.화염기피 3.스톤 기피  4.몬스터 강화방어 5. 몬스터 강강

                if (f_MskillGage == 10f)
                {
                    // Full gauge and stronger monster: 0 to 3 pick MonsterFChoice, 4
                    // MonsterDefend, 5 MonsterAttackUp and 6 EnemyAttack, when neither buff is
                    // active.
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType == 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                        else if (E_AttackType >= 6)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }

                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        //0-2 선택
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }

                    }

                }
                else if (f_MskillGage < 10f)
                {
                    // Below a full gauge: 0 to 3 pick EnemyAttack, 4 MonsterDefend and 5
                    // MonsterAttackUp.
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            //여기서 대응방어
                            Invoke("EnemyAttack", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType >= 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                    }
                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
        }
        //50프로이하
        else if (EnemyHp < EnemyFullHp / 2)
        {
            // Lower half, with the same branches as the upper half.
            if (EnemyAtk <= GameManager.instance.totalDef)
            {
                if (f_MskillGage == 10f)
                {
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0f || EnemyATKInB > 0f)
                    {
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }
                }
                else if (f_MskillGage < 10)
                {
                    if (EnemyDEFInB == 0 && EnemyATKInB == 0)
                    {
                        Invoke("MonsterAttackUp", 1f);
                    }

                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
            else
            {

                //0.안내게 1.창기피 2.화염기피 3.스톤 기피  4.몬스터 강화방어 5. 몬스터 강강

                if (f_MskillGage == 10f)
                {
                    // Same 0 to 6 mapping.
                    E_AttackType = Random.Range(0, 7);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }
                        else if (E_AttackType == 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                        else if (E_AttackType >= 6)
                        {
                            Invoke("EnemyAttack", 1f);
                        }
                    }

                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        //0-2 선택
                        int roll = Random.Range(0, 3);
                        if (roll < 2)
                        {
                            Invoke("MonsterFChoice", 1f);
                        }
                        else if (roll >= 2)
                        {
                            Invoke("EnemyAttack", 1f);
                        }

                    }

                }
                else if (f_MskillGage < 10f)
                {
                    // Same 0 to 5 mapping.
                    E_AttackType = Random.Range(0, 6);
                    if (EnemyDEFInB == 0f && EnemyATKInB == 0f)
                    {
                        if (E_AttackType <= 3)
                        {
                            //여기서 대응방어
                            Invoke("EnemyAttack", 1f);
                        }
                        else if (E_AttackType == 4)
                        {
                            //여기서 몬스터 방어하기
                            Invoke("MonsterDefend", 1f);
                        }

                        else if (E_AttackType >= 5)
                        {
                            //여기서 몬스터 공강하기
                            Invoke("MonsterAttackUp", 1f);
                        }
                    }
                    //둘중에 한개만 했을 경우, 한개는 대응, 한개는 회피
                    else if (EnemyDEFInB > 0 || EnemyATKInB > 0)
                    {
                        Invoke("EnemyAttack", 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The spear hit, played with the Sissor animation. It ignores monster defense, cuts the hero
    /// gauge by only 0.5 and then passes the turn to the monster.
    /// </summary>
    public void HeroSpearAttack()
    {
        HeroAttackMotion.GetComponent<Animator>().SetTrigger("Sissor");
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

        // The attack buff is rounded half up and added before scaling, and the result goes through
        // Mathf.Round. For example, totalAtk 20 with a buff of 4.6 gives 20 + 5 = 25, and 25 × 0.8
        // gives 20 damage.
        int damage = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)) * 0.8f);

        // An active attack-cancel status turns the whole hit into 0 damage and plays the AtkCancel
        // animation.
        if (MonsterAtkCancel >= 1)
        {
            damage = 0;
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
        }

        // Floors damage at 0, so a hit can never raise EnemyHp.
        if (damage <= 0)
        {
            damage = 0;
        }

        // Reflect schedules HeroDamLabel2 and plays its animation. The damage below is still taken
        // off the monster.
        if (MonsterReflect >= 1)
        {
            Invoke("HeroDamLabel2", 1.2f);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
        }

        enemyDamNum.text = "" + damage;

        // EnemyHp is not floored, so an overkill leaves it below 0 in the label and the bar.
        EnemyHp = EnemyHp - damage;

        bMLvLabel.text = "" + EnemyLv;
        bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;

        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        bMHpBar.fillAmount = (EnemyHp * 1f) / EnemyFullHp;

        // Each hero hit adds 1 to the monster gauge, capped at exactly 10, which keeps the
        // exact-10 tests in FirstRSP and DrawEnemyAttackSissor reachable.
        f_MskillGage++;
        if (f_MskillGage >= 10f)
        {
            f_MskillGage = 10f;
        }
        f_MskillBar.fillAmount = (f_MskillGage * 1f) / f_Full_MskillGage;

        // The spear costs 0.5 gauge, floored at 0. A full gauge of 10 becomes 9.5, so skillBlock
        // comes back at the next FirstRSP.
        f_skillGage -= 0.5f;
        if (f_skillGage <= 0f)
        {
            f_skillGage = 0;
        }
        f_skillBar.fillAmount = (f_skillGage * 1f) / f_Full_skillGage;

        // The damage number shows after 0.6 seconds, before either follow-up scheduled below.
        Invoke("EnemyDamLabel", 0.6f);

        // The two tests cover every integer. A dead monster plays Dead and ResultGame follows 1.2
        // seconds later; otherwise the monster's reply is chosen now and runs 1 second later.
        if (EnemyHp <= 0)
        {
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
            Invoke("ResultGame", 1.2f);
        }
        else if (EnemyHp >= 1)
        {
            DrawEnemyAttackSissor();
        }

    }

    /// <summary>
    /// The beam hit, played with the Paper animation. It scales attack by 1.3, subtracts monster
    /// defense and costs 1 gauge.
    /// </summary>
    public void HeroBeamAtk()
    {
        HeroAttackMotion.GetComponent<Animator>().SetTrigger("Paper");
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

        // The defense and its buff are subtracted after rounding. For example, totalAtk 30 with no
        // buff rounds 30 × 1.3 to 39, and EnemyDfn 10 with a buff of 2.4 (rounded to 2) leaves 39
        // − 10 − 2 = 27.
        int damage = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)) * 1.3f) - EnemyDfn - (int)(EnemyDEFInB + 0.5f);

        if (MonsterAtkCancel >= 1)
        {
            damage = 0;
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
        }

        if (damage <= 0)
        {
            damage = 0;
        }

        if (MonsterReflect >= 1)
        {
            Invoke("HeroDamLabel2", 1.2f);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
        }

        enemyDamNum.text = "" + damage;

        EnemyHp = EnemyHp - damage;

        bMLvLabel.text = "" + EnemyLv;
        bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;

        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        bMHpBar.fillAmount = (EnemyHp * 1f) / EnemyFullHp;

        f_MskillGage++;
        if (f_MskillGage >= 10f)
        {
            f_MskillGage = 10f;
        }
        f_MskillBar.fillAmount = (f_MskillGage * 1f) / f_Full_MskillGage;

        // The beam costs a full 1 point of gauge, floored at 0 just below.
        f_skillGage--;

        if (f_skillGage <= 0f)
        {
            f_skillGage = 0;
        }
        f_skillBar.fillAmount = (f_skillGage * 1f) / f_Full_skillGage;

        Invoke("EnemyDamLabel", 0.6f);

        if (EnemyHp <= 0)
        {
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
            Invoke("ResultGame", 1.2f);
        }
        else if (EnemyHp >= 1)
        {
            DrawEnemyAttackSissor();
        }

    }

    /// <summary>
    /// The blood hit triples attack, subtracts defense, costs 3 gauge and also takes a tenth of the
    /// hero's full HP.
    /// </summary>
    public void HeroBloodAtk()
    {
        HeroAttackMotion.GetComponent<Animator>().SetTrigger("Blood");
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

        // For example, totalAtk 30 gives 90. With EnemyDfn 10 and a buff of 2.4 it deals 90 − 10 −
        // 2 = 78, before the cancel and floor checks below.
        int damage = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)) * 3f) - EnemyDfn - (int)(EnemyDEFInB + 0.5f);

        if (MonsterAtkCancel >= 1)
        {
            damage = 0;
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
        }

        if (damage <= 0)
        {
            damage = 0;
        }

        if (MonsterReflect >= 1)
        {
            Invoke("HeroDamLabel2", 1.2f);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
        }

        // The blood hit uses its own damage label and, below, its own EnemyDamLabelBlood display
        // call.
        enemyDamNum9.text = "" + damage;

        EnemyHp = EnemyHp - damage;

        bMLvLabel.text = "" + EnemyLv;
        bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;

        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        bMHpBar.fillAmount = (EnemyHp * 1f) / EnemyFullHp;

        f_MskillGage++;

        if (f_MskillGage >= 10f)
        {
            f_MskillGage = 10f;
        }

        f_MskillBar.fillAmount = (f_MskillGage * 1f) / f_Full_MskillGage;

        // Costs 3 gauge, floored at 0, so a gauge of 2 ends at 0.
        f_skillGage -= 3f;
        if (f_skillGage <= 0f)
        {
            f_skillGage = 0;
        }
        f_skillBar.fillAmount = (f_skillGage * 1f) / f_Full_skillGage;

        Invoke("EnemyDamLabelBlood", 0.6f);

        // The HP cost comes from FullHp rather than current HP. For example, 120 full HP costs 12,
        // whether or not the hit was cancelled or reflected.
        int bloodCost = (int)Mathf.Round(GameManager.instance.FullHp * 0.1f);
        GameManager.instance.heroHp -= bloodCost;
        heroDamNum.text = "" + bloodCost;
        Invoke("HeroDamLabel", 0.7f);

        // The hero HP can reach 0 or below here with no check in this method. The heroHp <= 0 test
        // shown in FirstRSP is what schedules Gameover.
        bHeroHpLabel.text = GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;

        bHeroHpBar.fillAmount = (GameManager.instance.heroHp * 1f) / GameManager.instance.FullHp;

        // Same ending as the other hits: ResultGame after 1.2 seconds on a kill, otherwise
        // DrawEnemyAttackSissor picks the monster's reply.
        if (EnemyHp <= 0)
        {
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
            Invoke("ResultGame", 1.2f);
        }
        else if (EnemyHp >= 1)
        {
            DrawEnemyAttackSissor();
        }
    }


    /// <summary>
    /// Same damage, gauge and display steps as HeroSpearAttack, but a surviving monster gets no
    /// reply.
    /// </summary>
    public void HeroSpearAttackCham()
    {
        HeroAttackMotion.GetComponent<Animator>().SetTrigger("Sissor");
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

        // Same formula as the spear: totalAtk plus the rounded buff, times 0.8, with no defense
        // subtracted.
        int damage = (int)Mathf.Round((GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f)) * 0.8f);

        if (MonsterAtkCancel >= 1)
        {
            damage = 0;
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
        }

        if (damage <= 0)
        {
            damage = 0;
        }

        if (MonsterReflect >= 1)
        {
            Invoke("HeroDamLabel2", 1.2f);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
        }

        enemyDamNum.text = "" + damage;

        EnemyHp = EnemyHp - damage;

        bMLvLabel.text = "" + EnemyLv;
        bMHpLabel.text = EnemyHp + " / " + EnemyFullHp;

        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        bMHpBar.fillAmount = (EnemyHp * 1f) / EnemyFullHp;

        f_MskillGage++;
        if (f_MskillGage >= 10f)
        {
            f_MskillGage = 10f;
        }
        f_MskillBar.fillAmount = (f_MskillGage * 1f) / f_Full_MskillGage;

        f_skillGage -= 0.5f;
        if (f_skillGage <= 0f)
        {
            f_skillGage = 0;
        }
        f_skillBar.fillAmount = (f_skillGage * 1f) / f_Full_skillGage;

        Invoke("EnemyDamLabel", 0.6f);

        if (EnemyHp <= 0)
        {
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
            Invoke("ResultGame", 1.2f);
        }
        else if (EnemyHp >= 1)
        {
            // Starts the next round after 1.2 seconds instead of calling DrawEnemyAttackSissor.
            // FirstRSP then counts down every buff and status once more.
            Invoke("FirstRSP", 1.2f);
        }

    }

}
