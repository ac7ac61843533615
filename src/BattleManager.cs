/*
 * Runs one turn-based battle as a Unity component that other code reaches through the static
 * instance. The hero picks scissors, paper or rock, and outside the tutorial a 0–9 roll, banded by
 * DialogBattleNum, decides whether the throw wins, loses or draws. Each result plays animator
 * triggers and schedules its next step with Invoke by method name. A draw leads to the action that
 * AttackType selects: a plain hit, one of six skills chosen by heroDialogNum, or a final phase
 * that reveals one of five runes. EnemyAttack is the monster's side of the exchange. Both sides
 * update HP, stat labels, HP bars and two skill gauges capped at 10, while GameManager's
 * tutorialNum 1 swaps the random throws for a fixed script until TutoEnd clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class BattleManager : MonoBehaviour {
    public static BattleManager instance;

    // Battle state: the enemy in the fight, the turn, the timers' switches and the skill counters.
    public int AttackType;
    public int battleOverNum;
    public int battleTimeControl;
    public int CCCOn;
    /// <summary>
    /// Set to 0 right after a Win trigger and to 1 right after a Lose trigger, before ChamChamCham
    /// or TutoCham is scheduled 1.5 s later.
    /// </summary>
    public int ChamNum;
    /// <summary>
    /// Chooses the outcome table in SissorChoice and PaperChoice: 0 and 3 share one, 1 and 4
    /// another, 2 and 5 a third, and 6 has its own.
    /// </summary>
    public int DialogBattleNum;
    public int E_atkCountNum;
    public int E_AttackType;
    public int E_defCountNum;
    public int EnemyAtk;
    public int EnemyDfn;
    public int EnemyExp;
    public int EnemyFullHp;
    public int EnemyHp;
    public int EnemyListNum;
    public int EnemyLv;
    public int EnemyMoney;
    public int EnemyNum;
    /// <summary>
    /// The enemy's roll from Random.Range(0, 10), so 0 to 9; the first scripted tutorial throw sets
    /// it to 0 instead.
    /// </summary>
    public int EnemyRSPNum;
    public int EnemyType;
    public int finalSkillSumNum1;
    public int finalSkillSumNum2;
    public int finalSkillSumNum3;
    /// <summary>
    /// Only 0, 1 and 2 reveal a rune in the final phase, each showing one of five with equal
    /// chance.
    /// </summary>
    public int finalSkillTypeNum;
    public int FirstRSPNum;
    public int FNSOn;
    public int FNSOn2;
    public int H_atkCountNum;
    public int H_defCountNum;
    /// <summary>
    /// Picks the skill run on a draw while AttackType is 1, from 0 for HeroSpearAttack through 5
    /// for HeroBloodAtk, in the order of the dispatch chains below.
    /// </summary>
    public int heroDialogNum;
    /// <summary>
    /// The hero's throw as the choice methods set it: 0 rock, 1 scissors, 2 paper.
    /// </summary>
    public int HeroRSPNum;
    public int MonFaceRand;
    /// <summary>
    /// Any value of 1 or more zeroes the hero's plain-hit damage and plays the AtkCancel effect.
    /// </summary>
    public int MonsterAtkCancel;
    /// <summary>
    /// At 1 or more, each EnemyAttack heals the enemy by the damage it just dealt.
    /// </summary>
    public int MonsterBloodAbsorb;
    public int MonsterFinalCancel;
    /// <summary>
    /// At 1 or more, a hero plain hit also schedules HeroDamLabel2 and plays Reflect.
    /// </summary>
    public int MonsterReflect;
    public int RSPOn;
    /// <summary>
    /// Tutorial step for the scripted throws: scissors at 0 moves it to 1, paper sets it to 2, and
    /// scissors at 2 moves it to 3; scissors at any other step only closes the panel.
    /// </summary>
    public int tutoChoiceNum;

    // Buffs, gauges and timers. A timer fires when its delay has counted down to its time.
    public float CCCTime;
    public float CCCTime_Delay;
    public float CCCTimeFail;
    public float CCCTimeFail_Delay;
    /// <summary>
    /// EnemyAttack adds this buff truncated by (int), while the stat label adds it rounded by +0.5.
    /// </summary>
    public float EnemyATKInB;
    public float EnemyDEFInB;
    /// <summary>
    /// Divisors for the gauge bars; the gauges are capped by the literal 10, so a bar reaches
    /// exactly 1 only while its divisor stays 10.
    /// </summary>
    public float f_Full_MskillGage = 10f;
    public float f_Full_skillGage = 10f;
    /// <summary>
    /// The side that takes a hit gains 1 on its gauge and the other side 0.5, so an enemy attack
    /// adds 1 to f_skillGage and 0.5 to f_MskillGage.
    /// </summary>
    public float f_MskillGage;
    public float f_skillGage;
    public float FNSTime;
    public float FNSTime2;
    public float FNSTime_Delay;
    public float FNSTime_Delay2;
    /// <summary>
    /// Added to totalAtk rounded half up for damage and for the label; any positive value also
    /// selects the buffed shock animation in EnemyAttack.
    /// </summary>
    public float heroATKInB;
    /// <summary>
    /// EnemyAttack subtracts this buff truncated from incoming damage, while bHeroDfnLabel shows it
    /// rounded.
    /// </summary>
    public float heroDEFInB;
    public float RSPTime;
    public float RSPTime_Delay;

    // Scene objects.
    public GameObject battleBlack;
    public GameObject BattleFade;
    public GameObject BattleR;
    public GameObject ChamChoiceBtn;
    public GameObject ChamHand;
    public GameObject enemyAtkDam;
    public GameObject EnemyBackCham;
    public GameObject enemyDam;
    public GameObject enemyDam1;
    public GameObject enemyDam2;
    public GameObject enemyDam3;
    public GameObject enemyDam4;
    public GameObject enemyDam5;
    public GameObject enemyDam6;
    public GameObject enemyDam7;
    public GameObject enemyDam8;
    public GameObject enemyDam9;
    public GameObject enemyHealDam;
    public GameObject enemyHealDam2;
    public GameObject FinalBlockItem;
    public GameObject FinalBlockItem2;
    public GameObject finalSkill;
    public GameObject gameOver;
    public GameObject gameOverBlack;
    public GameObject heroAtkDam;
    public GameObject HeroAttackMotion;
    public GameObject HeroBackCham;
    public GameObject heroDam;
    public GameObject heroDam2;
    public GameObject heroFinalHealDam;
    public GameObject heroHealDam;
    public GameObject lvupObject;
    public GameObject lvupObject2;
    public GameObject MissLabel;
    public GameObject MonsterFinalEffect;
    public GameObject PowerUpObj;
    public GameObject RabitBackOff;
    public GameObject resultObject;
    public GameObject Rsp;
    public GameObject skillBlock;
    public GameObject SkillWindow;

    public GameObject[] AtkTypeObj;
    public GameObject[] AttackTypeIcones;
    public GameObject[] battleAvata1;
    public GameObject[] battleAvata2;
    public GameObject[] battleAvata3;
    public GameObject[] ChamHeroHandJan;
    public GameObject[] ChamHeroHandOther;
    public GameObject[] ChamLabelInter;
    public GameObject[] ChamLabelJapan;
    public GameObject[] ChamLabelKorea;
    public GameObject[] ChamMonsterHandJan;
    public GameObject[] ChamMonsterHandOther;
    public GameObject[] Chamx3;
    public GameObject[] DialogBattle;
    public GameObject[] EnemyBackChamF;
    public GameObject[] EnemyBackChamL;
    public GameObject[] EnemyBackChamR;
    /// <summary>
    /// Monster animators, indexed by EnemyListNum for every attack, shock and death trigger here.
    /// </summary>
    public GameObject[] EnemyNumB;
    public GameObject[] finalAttackObj;
    public GameObject[] FinalEffect2;
    public GameObject[] healObj;
    public GameObject[] HeroBackChamFirst;
    public GameObject[] heroskillSelect;
    /// <summary>
    /// Needs at least five entries: the final phase hides indices 0 to 4 and then shows at most one
    /// of them.
    /// </summary>
    public GameObject[] runeRand;
    public GameObject[] skillBlockBtn;
    public GameObject[] SkillIcon;
    public GameObject[] skillLVBlockBtn;
    public GameObject[] speed2x;
    /// <summary>
    /// The tutorial steps here use tutoLabel indices 4, 9, 11 and 12 and tutoObj indices 8, 9 and
    /// 15, so both arrays must be at least that long.
    /// </summary>
    public GameObject[] tutoLabel;
    public GameObject[] tutoObj;
    public GameObject[] volcanoObj;

    // Labels and bars.
    public UILabel atkLabel;
    public UILabel bHeroAtkLabel;
    public UILabel bHeroDfnLabel;
    public UILabel bHeroHpLabel;
    public UILabel bHeroLvLabel;
    public UILabel bMAtkLabel;
    public UILabel bMDfnLabel;
    public UILabel bMHpLabel;
    public UILabel bMLvLabel;
    public UILabel ChamTextinfor;
    public UILabel countNum;
    public UILabel defLabel;
    public UILabel E_atkLabel;
    public UILabel E_defLabel;
    public UILabel E_QuestionLabel;
    public UILabel E_QuestionLabel2;
    public UILabel E_QuestionLabel3;
    public UILabel E_QuestionLabel4;
    public UILabel enemyAtkNum;
    public UILabel enemyDamNum;
    public UILabel enemyDamNum1;
    public UILabel enemyDamNum2;
    public UILabel enemyDamNum3;
    public UILabel enemyDamNum4;
    public UILabel enemyDamNum5;
    public UILabel enemyDamNum6;
    public UILabel enemyDamNum7;
    public UILabel enemyDamNum8;
    public UILabel enemyDamNum9;
    public UILabel enemyHealNum;
    public UILabel enemyHealNum2;
    public UILabel goLabel1;
    public UILabel goLabel2;
    public UILabel goLabel3;
    public UILabel goLabel4;
    public UILabel goLabel5;
    public UILabel goLabel6;
    public UILabel heroAtkNum;
    public UILabel heroDamNum;
    public UILabel heroDamNum2;
    public UILabel heroDialog;
    public UILabel heroFinalHealNum;
    public UILabel heroHealNum;
    public UILabel resultLabel;
    public UILabel resultOk;
    public UILabel rExp;
    public UILabel rExpLabel;
    public UILabel rGold;
    public UILabel rHpLabel;
    public UILabel rLv;

    public UISprite bHeroHpBar;
    public UISprite bMHpBar;
    public UISprite CCCTimeBar;
    public UISprite f_MskillBar;
    public UISprite f_skillBar;
    public UISprite FNSTimeBar;
    public UISprite rheroExpBar;
    public UISprite rheroHpBar;
    public UISprite RSPTimeBar;
    /// <summary>
    /// Keeps the first BattleManager to wake as instance. Unity's overloaded == reports a destroyed
    /// object as null, so a BattleManager in a later scene can take the slot once the earlier one
    /// is gone.
    /// </summary>
    void Awake() {
        if (instance == null)
            instance = this;
    }


    /// <summary>
    /// Handles the scissors throw: closes the choice panel, shows the result panel and, outside the
    /// tutorial, maps the roll to SissorLose, SissorDraw or SissorWin. Read as one enemy throw,
    /// every roll band agrees with PaperChoice: under DialogBattleNum 0 or 3, a roll of 0–5 loses
    /// here and wins with paper, as a rock would. A win or loss sets ChamNum and schedules
    /// ChamChamCham after 1.5 s; a draw schedules StillPower at 0.9 s and SissorDrawResult at 1.0
    /// s.
    /// </summary>
    public void SissorChoice() {
        // RSPOn 0 switches the choice timer off, and RSPTime_Delay returns to 10 for the next
        // round.
        RSPOn = 0;
        RSPTime_Delay = 10f;
        Rsp.SetActive(false);
        BattleR.SetActive(true);
        HeroRSPNum = 1;

        if (GameManager.instance.tutorialNum == 0) {
            // 1은 가위 2는 보 3은 바위
            EnemyRSPNum = Random.Range(0, 10);
            // The int overload of Random.Range excludes its upper bound, so each band's odds are
            // its count out of 10: here 0–5 loses (6 in 10), 6–7 draws and 8–9 wins (2 in 10
            // each).
            if (DialogBattleNum == 0 || DialogBattleNum == 3)
            {
                if (EnemyRSPNum <= 5)
                {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    // StillPower is due 0.1 s before SissorDrawResult, so it always runs first.
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
                    Invoke("SissorDrawResult", 1.0f);
                } else if (EnemyRSPNum >= 8)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                }
            } else if (DialogBattleNum == 1 || DialogBattleNum == 4)
              {
                // Same band sizes, moved: 0–5 draws, 6–7 loses, 8–9 wins.
                if (EnemyRSPNum <= 5)
                {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
                    Invoke("SissorDrawResult", 1.0f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 8)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                }
            } else if (DialogBattleNum == 2 || DialogBattleNum == 5)
              {
                // 0–5 wins, 6–7 loses, 8–9 draws.
                if (EnemyRSPNum <= 5)
                {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 8)
                  {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
                    Invoke("SissorDrawResult", 1.0f);
                }
            } else if (DialogBattleNum == 6) {
                // Table 6 uses bands of 4, 3 and 3: 0–3 loses, 4–6 draws, 7–9 wins. A
                // DialogBattleNum outside 0 to 6 matches no table, so after the panel closes
                // nothing is scheduled.
                if (EnemyRSPNum <= 3) {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 4 || EnemyRSPNum == 5 || EnemyRSPNum == 6)
                  {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
                    Invoke("SissorDrawResult", 1.0f);
                } else if (EnemyRSPNum >= 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("SissorWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                }
            }
        }

        // 튜토리얼 중일 경우
        else if (GameManager.instance.tutorialNum == 1) {
            // 튜토리얼 첫 플레이
            if (tutoChoiceNum == 0) {
                // The first tutorial throw is fixed: the roll becomes 0 and scissors always loses,
                // handing over to TutoCham instead of ChamChamCham.
                EnemyRSPNum = 0;
                tutoLabel[4].SetActive(false);
                tutoObj[8].SetActive(false);
                BattleR.GetComponent<Animator>().SetTrigger("SissorLose");
                ChamNum = 1;
                Invoke("TutoCham", 1.5f);
                // Moves to step 1; the paper throw then sets step 2, which opens the second
                // scissors branch.
                tutoChoiceNum += 1;

            } else if (tutoChoiceNum == 2) {
                // The second tutorial scissors throw always draws, and SissorDrawResult's tutorial
                // branch then forces rune 0.
                tutoLabel[11].SetActive(false);
                tutoObj[8].SetActive(false);
                Invoke("StillPower", 0.9f);
                BattleR.GetComponent<Animator>().SetTrigger("SissorDraw");
                Invoke("SissorDrawResult", 1.0f);
                tutoChoiceNum += 1;
                
            }
        }
    }

    /// <summary>
    /// Paper counterpart of SissorChoice with the same roll bands; a draw leads to PaperDrawResult.
    /// In the tutorial every paper throw draws and assigns tutoChoiceNum 2, whatever its earlier
    /// value.
    /// </summary>
    public void PaperChoice() {
        RSPOn = 0;
        RSPTime_Delay = 10f;
        Rsp.SetActive(false);
        BattleR.SetActive(true);
        HeroRSPNum = 2;

        if (GameManager.instance.tutorialNum == 0) {
            EnemyRSPNum = Random.Range(0, 10);

            // Under 0 or 3: 0–5 wins, 6–7 loses, 8–9 draws.
            if (DialogBattleNum == 0 || DialogBattleNum == 3)
            {
                if (EnemyRSPNum <= 5)
                {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 8)
                  {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
                    Invoke("PaperDrawResult", 1.0f);
                }
            } else if (DialogBattleNum == 1 || DialogBattleNum == 4)
              {
                // 0–5 loses, 6–7 wins, 8–9 draws.
                if (EnemyRSPNum <= 5)
                {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 8)
                  {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
                    Invoke("PaperDrawResult", 1.0f);
                }
            } else if (DialogBattleNum == 2 || DialogBattleNum == 5)
              {
                // 0–5 draws, 6–7 wins, 8–9 loses.
                if (EnemyRSPNum <= 5)
                {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
                    Invoke("PaperDrawResult", 1.0f);
                } else if (EnemyRSPNum == 6 || EnemyRSPNum == 7)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 8)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                }
            } else if (DialogBattleNum == 6) {
                // 0–3 wins, 4–6 loses, 7–9 draws.
                if (EnemyRSPNum <= 3) {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperWin");
                    ChamNum = 0;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum == 4 || EnemyRSPNum == 5 || EnemyRSPNum == 6)
                  {
                    BattleR.GetComponent<Animator>().SetTrigger("PaperLose");
                    ChamNum = 1;
                    Invoke("ChamChamCham", 1.5f);
                } else if (EnemyRSPNum >= 7)
                  {
                    Invoke("StillPower", 0.9f);
                    BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
                    Invoke("PaperDrawResult", 1.0f);
                }
            }
        } else if (GameManager.instance.tutorialNum == 1) {
            tutoLabel[9].SetActive(false);
            tutoObj[9].SetActive(false);
            Invoke("StillPower", 0.9f);
            BattleR.GetComponent<Animator>().SetTrigger("PaperDraw");
            Invoke("PaperDrawResult", 1.0f);
            tutoChoiceNum = 2;
        }
    }

    /// <summary>
    /// Rock, HeroRSPNum 0, with the outcomes CheckRSPTime gives a timed-out rock. The tutorial
    /// scripts only scissors and paper, so there rock only closes the panel.
    /// </summary>
    public void RockChoice() {
        RSPOn = 0;
        RSPTime_Delay = 10f;
        Rsp.SetActive(false);
        BattleR.SetActive(true);
        HeroRSPNum = 0;

        if (GameManager.instance.tutorialNum == 0) {
            // Rolled the same way as in the other choice methods before RockOutcome runs.
            EnemyRSPNum = Random.Range(0, 10);
            RockOutcome();
        }
    }
    // 몬스터가 공격할때
    public void EnemyAttack() {
        // 몬스터 공격 모션 ( EnemyNumB[EnemyListNum] 이것은 몬스터의 리스트에 따라 번호가 적용됨)
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Attack");

        // 몬스터의 공격에 히로가 버프버튼을 누르고 히로랑 방어 힘이 있을 때
        if (heroATKInB > 0) {
            // An attack buff above 0 turns on PowerUpObj and plays ShockBoth if there is also a
            // defence buff, or ShockAttack without one. A defence buff alone plays ShockDefend
            // without PowerUpObj, and no buff plays Shock.
            if (heroATKInB > 0 && heroDEFInB > 0) {
                PowerUpObj.SetActive(true);
                HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");

            } else if (heroATKInB > 0) {
                PowerUpObj.SetActive(true);
                HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockAttack");
            }
        } else if (heroDEFInB > 0) {
            if (heroATKInB > 0 && heroDEFInB > 0) {
                HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockBoth");
            } else if (heroDEFInB > 0) {
                HeroAttackMotion.GetComponent<Animator>().SetTrigger("ShockDefend");
            }
        } else {
            HeroAttackMotion.GetComponent<Animator>().SetTrigger("Shock");
        }

        // 몬스터의 실제 타격값
        int damage = (EnemyAtk + (int)EnemyATKInB) - GameManager.instance.totalDef - (int)heroDEFInB;

        // The damage line truncates both buffs with (int). With EnemyAtk 20, EnemyATKInB 2.7,
        // totalDef 15 and heroDEFInB 1.6 it gives 20 + 2 - 15 - 1 = 6. A negative result becomes
        // 0, so a strong defence never heals the hero.
        if (damage <= 0) {
            damage = 0;
        }

        heroDamNum.text = "" + damage;
        Invoke("HeroDamLabel", 0.6f);


        // 몬스터가 흡혈공격 스킬을 가지고 있을경우
        if (MonsterBloodAbsorb >= 1) {
            // 히로가 데미지를 입으면 체력 회복
            EnemyHp = EnemyHp + damage;

            // Blood absorb adds the already clamped damage to EnemyHp with no limit at EnemyFullHp
            // in this method; EnemyHealLabel2 shows the figure after 1.0 s.
            Invoke("EnemyHealLabel2", 1.0f);
            enemyHealNum2.text = "" + damage;
            Invoke("HeroBloodAni", 0);


        }

        // This method lowers heroHp without clamping it and schedules FirstRSP whatever the new
        // value is.
        GameManager.instance.heroHp -= damage;
        bHeroLvLabel.text = "" + GameManager.instance.heroLv;
        bHeroHpLabel.text = "" + GameManager.instance.heroHp + " / " + GameManager.instance.FullHp;

        // Labels round buffs half up by adding 0.5 before the cast: 2.4 shows as 2 and 2.5 as 3.
        int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f);
        bHeroAtkLabel.text = "" + heroAtk;

        int heroDef = GameManager.instance.totalDef + (int)(heroDEFInB + 0.5f);
        bHeroDfnLabel.text = "" + heroDef;


        // 체력의 변동에 따른 반의 길이
        // Multiplying by 1.0f makes this a float division, so 45 of 100 HP fills 0.45 rather than
        // the integer result 0. FullHp must be non-zero.
        bHeroHpBar.fillAmount = (GameManager.instance.heroHp * 1.0f) / GameManager.instance.FullHp;

        // Both gauges stop at 10: 9.5 + 1 becomes 10, and the bar shows 10 / 10 = 1.
        f_skillGage += 1;

        if (f_skillGage >= 10) {
            f_skillGage = 10;
        }

        f_skillBar.fillAmount = (f_skillGage * 1.0f) / f_Full_skillGage;


        f_MskillGage += 0.5f;

        if (f_MskillGage >= 10) {
            f_MskillGage = 10;
        }

        f_MskillBar.fillAmount = (f_MskillGage * 1.0f) / f_Full_MskillGage;

        // FirstRSP comes after HeroDamLabel at 0.6 s and any EnemyHealLabel2 at 1.0 s.
        Invoke("FirstRSP", 1.2f);
    }

    // 비기면 드로우 결과
    // rock 을 낸 상황
    public void RockDrawResult() {
        // 공격을 할 경우
        if (AttackType == 0) {
            // Plain hit: the hero's attack minus the enemy's defence, with both buffs rounded half
            // up.
            HeroAttackMotion.GetComponent<Animator>().SetTrigger("Rock");
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

            // 데미지 계산
            int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f); // 히로의 실제 타격 데미지 계산값
            // With totalAtk 30, heroATKInB 1.5, EnemyDfn 10 and EnemyDEFInB 2.4 the hit is 32 - 10
            // - 2 = 20.
            int damage = heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f);             // 몬스터의 기본 방어력에 따른 실제 타격 데미지

            // 몬스터 최종 공격 캔슬 스킬을 배우고 있을 경우
            if (MonsterAtkCancel >= 1) {
                // Setting damage to 0 here means an enemy with the skill takes nothing from any
                // plain hit.
                damage = 0;
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
            }

            // 0 이하로 되면 0 유지
            if (damage <= 0) {
                damage = 0;
            }


            // 몬스터 최종 공격 리플렉트 스킬
            if (MonsterReflect >= 1) {
                // The hit below is not reduced: HeroDamLabel2 is scheduled 1.2 s later, and the
                // enemy still loses the full damage.
                Invoke("HeroDamLabel2", 1.2f);
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
            }

            // 몬스터를 공격의 리얼 결과 값
            enemyDamNum.text = "" + damage;

            // 결과에 따른 에너미의 체력
            EnemyHp = EnemyHp - damage;
            // Level, HP and both stats are rewritten after every hit, so the labels match the new
            // EnemyHp and the current buffs.
            bMLvLabel.text = "" + EnemyLv;
            bMHpLabel.text = "" + EnemyHp + " / " + EnemyFullHp;

            int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
            bMDfnLabel.text = "" + enemyDef;

            int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
            bMAtkLabel.text = "" + enemyAtk;

            // 체력의 변동에 따른 반의 길이
            // This uses the same float division as the hero bar, so EnemyFullHp must be non-zero.
            bMHpBar.fillAmount = (EnemyHp * 1.0f) / EnemyFullHp;

            // The enemy that was struck gains 1 on its gauge and the hero 0.5, the mirror of
            // EnemyAttack.
            f_MskillGage += 1;

            if (f_MskillGage >= 10) {
                f_MskillGage = 10;
            }

            f_MskillBar.fillAmount = (f_MskillGage * 1.0f) / f_Full_MskillGage;


            f_skillGage += 0.5f;

            if (f_skillGage >= 10) {
                f_skillGage = 10;
            }

            f_skillBar.fillAmount = (f_skillGage * 1.0f) / f_Full_skillGage;


            // EnemyDamLabel shows the figure at 0.6 s, before ResultGame at 1.2 s if the enemy
            // falls.
            Invoke("EnemyDamLabel", 0.6f);

            // EnemyHp may go below 0 and stays there. At 0 or less the Dead trigger plays and
            // ResultGame follows; for an int, the other test, >= 1, covers every remaining value,
            // so DrawEnemyAttack runs at once.
            if (EnemyHp <= 0) {

                EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
                Invoke("ResultGame", 1.2f);

            } else if (EnemyHp >= 1) {

                // 몬스터가 가위 바위 보 버튼을 뜨게 하는 것
                DrawEnemyAttack();
            }
        }
        // 유저가 스킬을 쓸경우
        else if (AttackType == 1) {
            // Skills are called by method name through Invoke with no delay, so renaming any of
            // these six methods breaks the call only at run time. A heroDialogNum outside 0 to 5
            // runs none of them.
            if (heroDialogNum == 0) {
                Invoke("HeroSpearAttack", 0.0f);
            } else if (heroDialogNum == 1) {
                Invoke("HeroDefend", 0.0f);
            } else if (heroDialogNum == 2) {
                Invoke("HeroBeamAtk", 0.0f);
            } else if (heroDialogNum == 3) {
                Invoke("HeroAttack", 0.0f);
            } else if (heroDialogNum == 4) {
                Invoke("HeroHealMasic", 0.0f);
            } else if (heroDialogNum == 5) {
                Invoke("HeroBloodAtk", 0.0f);
            }
        }

        // 최종결전에 다다른 경우
        else if (AttackType == 2) {
            // finalSkill is shown, FNSOn2 switches its timer on, and all five runes are hidden
            // before one is chosen.
            finalSkill.SetActive(true);

            FNSOn2 = 1;

            runeRand[0].SetActive(false);
            runeRand[1].SetActive(false);
            runeRand[2].SetActive(false);
            runeRand[3].SetActive(false);
            runeRand[4].SetActive(false);

            // Random.Range(0, 5) returns 0 to 4, so the last branch only ever sees 4 and each rune
            // has a 1 in 5 chance. finalSkillTypeNum 0, 1 and 2 draw the same way, and any other
            // value leaves every rune hidden.
            if (finalSkillTypeNum == 0) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            } else if (finalSkillTypeNum == 1) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            } else if (finalSkillTypeNum == 2) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            }
        }
    }

    // 몬스터의 가위바위보 결과에 따른 가위를 낸 사람들을 위한 랜덤 결과값
    public void SissorDrawResult() {
        // 공격을 할 경우
        if (AttackType == 0) {
            // Same plain hit as RockDrawResult, including the Rock hero trigger. Only the
            // follow-up for a surviving enemy differs: DrawEnemyAttackSissor instead of
            // DrawEnemyAttack.
            HeroAttackMotion.GetComponent<Animator>().SetTrigger("Rock");
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

            // 데미지 계산
            int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f); // 히로의 실제 타격 데미지 계산값
            // If the enemy's defence plus its rounded buff exceeds the hero's attack, say 25
            // against 20, the result -5 is clamped to 0 below.
            int damage = heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f);             // 몬스터의 기본 방어력에 따른 실제 타격 데미지

            // 몬스터 최종 공격 캔슬 스킬을 배우고 있을 경우
            if (MonsterAtkCancel >= 1) {
                damage = 0;
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
            }

            // 0 이하로 되면 0 유지
            if (damage <= 0) {
                damage = 0;
            }


            // 몬스터 최종 공격 리플렉트 스킬
            if (MonsterReflect >= 1) {
                Invoke("HeroDamLabel2", 1.2f);
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
            }

            // 몬스터를 공격의 리얼 결과 값
            enemyDamNum.text = "" + damage;

            // 결과에 따른 에너미의 체력
            EnemyHp = EnemyHp - damage;
            bMLvLabel.text = "" + EnemyLv;
            bMHpLabel.text = "" + EnemyHp + " / " + EnemyFullHp;

            int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
            bMDfnLabel.text = "" + enemyDef;

            int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
            bMAtkLabel.text = "" + enemyAtk;

            // 체력의 변동에 따른 반의 길이
            bMHpBar.fillAmount = (EnemyHp * 1.0f) / EnemyFullHp;

            f_MskillGage += 1;

            if (f_MskillGage >= 10) {
                f_MskillGage = 10;
            }

            f_MskillBar.fillAmount = (f_MskillGage * 1.0f) / f_Full_MskillGage;



            f_skillGage += 0.5f;

            if (f_skillGage >= 10) {
                f_skillGage = 10;
            }

            f_skillBar.fillAmount = (f_skillGage * 1.0f) / f_Full_skillGage;


            Invoke("EnemyDamLabel", 0.6f);

            // For an int, EnemyHp >= 1 is the same as else, so exactly one branch runs.
            if (EnemyHp <= 0) {

                EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
                Invoke("ResultGame", 1.2f);

            } else if (EnemyHp >= 1) {
                // 몬스터가 가위 바위 보 버튼을 뜨게 하는 것
                DrawEnemyAttackSissor();
            }
        }
        // 유저가 스킬을 쓸경우
        else if (AttackType == 1) {
            // Same name-based skill dispatch as RockDrawResult.
            if (heroDialogNum == 0) {
                Invoke("HeroSpearAttack", 0.0f);
            } else if (heroDialogNum == 1) {
                Invoke("HeroDefend", 0.0f);
            } else if (heroDialogNum == 2) {
                Invoke("HeroBeamAtk", 0.0f);
            } else if (heroDialogNum == 3) {
                Invoke("HeroAttack", 0.0f);
            } else if (heroDialogNum == 4) {
                Invoke("HeroHealMasic", 0.0f);
            } else if (heroDialogNum == 5) {
                Invoke("HeroBloodAtk", 0.0f);
            }
        }
        // 최종결전에 다다른 경우
        else if (AttackType == 2) {
            finalSkill.SetActive(true);

            FNSOn2 = 1;

            runeRand[0].SetActive(false);
            runeRand[1].SetActive(false);
            runeRand[2].SetActive(false);
            runeRand[3].SetActive(false);
            runeRand[4].SetActive(false);

            // Outside the tutorial the rune is random, as in RockDrawResult. With tutorialNum 1
            // this block is skipped, and the block below forces rune 0, so the scripted final step
            // always shows the same rune.
            if (GameManager.instance.tutorialNum == 0) {
                if (finalSkillTypeNum == 0) {
                    int runeNum = Random.Range(0, 5);

                    if (runeNum == 0) {
                        runeRand[0].SetActive(true);
                    } else if (runeNum == 1) {
                        runeRand[1].SetActive(true);
                    } else if (runeNum == 2) {
                        runeRand[2].SetActive(true);
                    } else if (runeNum == 3) {
                        runeRand[3].SetActive(true);
                    } else if (runeNum >= 4) {
                        runeRand[4].SetActive(true);
                    }
                } else if (finalSkillTypeNum == 1) {
                    int runeNum = Random.Range(0, 5);

                    if (runeNum == 0) {
                        runeRand[0].SetActive(true);
                    } else if (runeNum == 1) {
                        runeRand[1].SetActive(true);
                    } else if (runeNum == 2) {
                        runeRand[2].SetActive(true);
                    } else if (runeNum == 3) {
                        runeRand[3].SetActive(true);
                    } else if (runeNum >= 4) {
                        runeRand[4].SetActive(true);
                    }
                } else if (finalSkillTypeNum == 2) {
                    int runeNum = Random.Range(0, 5);

                    if (runeNum == 0) {
                        runeRand[0].SetActive(true);
                    } else if (runeNum == 1) {
                        runeRand[1].SetActive(true);
                    } else if (runeNum == 2) {
                        runeRand[2].SetActive(true);
                    } else if (runeNum == 3) {
                        runeRand[3].SetActive(true);
                    } else if (runeNum >= 4) {
                        runeRand[4].SetActive(true);
                    }
                }
            }

            // The two tutorialNum tests exclude each other, so at most one rune is shown; a
            // tutorialNum other than 0 or 1 shows none.
            if (GameManager.instance.tutorialNum == 1) {
                tutoLabel[12].SetActive(true);
                runeRand[0].SetActive(true);
                tutoObj[15].SetActive(true);
            }
        }
    }


    // 몬스터의 가위바위보 결과에 따른 보를 낸 사람들을 위한 랜덤 결과값
    public void PaperDrawResult() {
        // 공격을 할 경우
        if (AttackType == 0) {
            // Same plain hit as RockDrawResult, ending in DrawEnemyAttack while the enemy
            // survives.
            HeroAttackMotion.GetComponent<Animator>().SetTrigger("Rock");
            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

            // 데미지 계산
            int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f); // 히로의 실제 타격 데미지 계산값
            int damage = heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f);             // 몬스터의 기본 방어력에 따른 실제 타격 데미지

            // 몬스터 최종 공격 캔슬 스킬을 배우고 있을 경우
            if (MonsterAtkCancel >= 1) {
                damage = 0;
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
            }

            // 0 이하로 되면 0 유지
            if (damage <= 0) {
                damage = 0;
            }


            // 몬스터 최종 공격 리플렉트 스킬
            if (MonsterReflect >= 1) {
                Invoke("HeroDamLabel2", 1.2f);
                MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
            }

            // 몬스터를 공격의 리얼 결과 값
            enemyDamNum.text = "" + damage;

            // 결과에 따른 에너미의 체력
            EnemyHp = EnemyHp - damage;
            bMLvLabel.text = "" + EnemyLv;
            bMHpLabel.text = "" + EnemyHp + " / " + EnemyFullHp;

            int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
            bMDfnLabel.text = "" + enemyDef;

            int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
            bMAtkLabel.text = "" + enemyAtk;

            // 체력의 변동에 따른 반의 길이
            bMHpBar.fillAmount = (EnemyHp * 1.0f) / EnemyFullHp;

            f_MskillGage += 1;

            if (f_MskillGage >= 10) {
                f_MskillGage = 10;
            }

            f_MskillBar.fillAmount = (f_MskillGage * 1.0f) / f_Full_MskillGage;



            f_skillGage += 0.5f;

            if (f_skillGage >= 10) {
                f_skillGage = 10;
            }

            f_skillBar.fillAmount = (f_skillGage * 1.0f) / f_Full_skillGage;



            Invoke("EnemyDamLabel", 0.6f);

            if (EnemyHp <= 0) {

                EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
                Invoke("ResultGame", 1.2f);

            } else if (EnemyHp >= 1) {
                // 몬스터가 가위 바위 보 버튼을 뜨게 하는 것
                DrawEnemyAttack();
            }
        }
        // 유저가 스킬을 쓸경우
        if (AttackType == 1) {
            if (heroDialogNum == 0) {
                Invoke("HeroSpearAttack", 0.0f);
            } else if (heroDialogNum == 1) {
                Invoke("HeroDefend", 0.0f);
            } else if (heroDialogNum == 2) {
                Invoke("HeroBeamAtk", 0.0f);
            } else if (heroDialogNum == 3) {
                Invoke("HeroAttack", 0.0f);
            } else if (heroDialogNum == 4) {
                Invoke("HeroHealMasic", 0.0f);
            } else if (heroDialogNum == 5) {
                Invoke("HeroBloodAtk", 0.0f);
            }
        }
        // 최종결전에 다다른 경우
        else if (AttackType == 2) {
            // This final phase does not look at tutorialNum and always draws a random rune, unlike
            // SissorDrawResult.
            finalSkill.SetActive(true);

            FNSOn2 = 1;

            runeRand[0].SetActive(false);
            runeRand[1].SetActive(false);
            runeRand[2].SetActive(false);
            runeRand[3].SetActive(false);
            runeRand[4].SetActive(false);

            if (finalSkillTypeNum == 0) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            } else if (finalSkillTypeNum == 1) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            } else if (finalSkillTypeNum == 2) {
                int runeNum = Random.Range(0, 5);

                if (runeNum == 0) {
                    runeRand[0].SetActive(true);
                } else if (runeNum == 1) {
                    runeRand[1].SetActive(true);
                } else if (runeNum == 2) {
                    runeRand[2].SetActive(true);
                } else if (runeNum == 3) {
                    runeRand[3].SetActive(true);
                } else if (runeNum >= 4) {
                    runeRand[4].SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Plain hit with the same damage, gauge and label updates as the draw results, but a surviving
    /// enemy leads to FirstRSP after 1.2 s instead of a direct DrawEnemyAttack call.
    /// </summary>
    public void HeroRockAttack() {
        // 히로가 공격하고 몬스터가 맞는 애님 재생
        HeroAttackMotion.GetComponent<Animator>().SetTrigger("Rock");
        EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Shock");

        // 실제 타격 데미지 계산
        int heroAtk = GameManager.instance.totalAtk + (int)(heroATKInB + 0.5f); // 히로의 실제 타격 데미지 계산값
        // Another worked case: totalAtk 30 with heroATKInB 0.4, which rounds to 0, against
        // EnemyDfn 12 with EnemyDEFInB 0.5, which rounds to 1, gives 30 - 12 - 1 = 17.
        int damage = heroAtk - EnemyDfn - (int)(EnemyDEFInB + 0.5f);             // 몬스터의 기본 방어력에 따른 실제 타격 데미지

        // 몬스터 최종 공격 캔슬 스킬을 배우고 있을 경우
        if (MonsterAtkCancel >= 1) {
            damage = 0;
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("AtkCancel");
        }

        // 0 이하로 되면 0 유지
        if (damage <= 0) {
            damage = 0;
        }


        // 몬스터 최종 공격 리플렉트 스킬
        if (MonsterReflect >= 1) {
            Invoke("HeroDamLabel2", 1.2f);
            MonsterFinalEffect.GetComponent<Animator>().SetTrigger("Reflect");
        }

        // 몬스터를 공격의 리얼 결과 값
        enemyDamNum.text = "" + damage;

        // 결과에 따른 에너미의 체력
        EnemyHp = EnemyHp - damage;
        bMLvLabel.text = "" + EnemyLv;
        bMHpLabel.text = "" + EnemyHp + " / " + EnemyFullHp;

        int enemyDef = EnemyDfn + (int)(EnemyDEFInB + 0.5f);
        bMDfnLabel.text = "" + enemyDef;

        int enemyAtk = EnemyAtk + (int)(EnemyATKInB + 0.5f);
        bMAtkLabel.text = "" + enemyAtk;

        // 체력의 변동에 따른 반의 길이
        bMHpBar.fillAmount = (EnemyHp * 1.0f) / EnemyFullHp;

        f_MskillGage += 1;

        if (f_MskillGage >= 10) {
            f_MskillGage = 10;
        }

        f_MskillBar.fillAmount = (f_MskillGage * 1.0f) / f_Full_MskillGage;



        f_skillGage += 0.5f;

        if (f_skillGage >= 10) {
            f_skillGage = 10;
        }

        f_skillBar.fillAmount = (f_skillGage * 1.0f) / f_Full_skillGage;



        Invoke("EnemyDamLabel", 0.6f);

        // Plain else: any EnemyHp above 0 leads to FirstRSP. The Dead path's ResultGame uses the
        // same 1.2 s delay.
        if (EnemyHp <= 0) {

            EnemyNumB[EnemyListNum].GetComponent<Animator>().SetTrigger("Dead");
            Invoke("ResultGame", 1.2f);

        } else {
            // 몬스터가 가위 바위 보 버튼을 뜨게 하는 것
            Invoke("FirstRSP", 1.2f);
        }
    }

    /// <summary>
    /// Ends the tutorial. tutorialNum 0 sends later throws to the random branches, and PlayerPrefs
    /// keeps MaintutoNum at 0 beyond this session. Two dialog characters are hidden now, and
    /// RabitOff hides RabitBackOff 3 s later.
    /// </summary>
    public void TutoEnd() {
        GameManager.instance.tutorialNum = 0;
        PlayerPrefs.SetInt("MaintutoNum", 0);
        Dialog.instance.CharactorAni[1].SetActive(false);
        Dialog.instance.CharactorAni[2].SetActive(false);
        Invoke("RabitOff", 3.0f);
    }

    /// <summary>
    /// Reached by name through Invoke from TutoEnd, so a rename breaks that call only at run time.
    /// </summary>
    public void RabitOff() {
        RabitBackOff.SetActive(false);
    }
}
