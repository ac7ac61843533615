/*
 * Loads the hero's saved state from PlayerPrefs when the scene starts, or, when gameStart is 0,
 * wipes the saved map progress and writes new-game defaults instead. It then works out attack and
 * defence from base stats, equipment and the equipped avatar's bonus, and fills the status labels,
 * HP and EXP bars, equipment icons, control layout and language-specific battle objects. The
 * public methods are UI button handlers that change one value, save it with PlayerPrefs and often
 * call StatReset to redraw the panels. Update moves the hero while a walk button holds herowalkNum
 * and handles Escape through the shared BackBtn.instance.btnBack layer counter. Start reads
 * MainScene.instance, SoundManager.instance, BattleManager.instance, SaveManager.instance and
 * Dialog.instance, so those must already be set when it runs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Shared access point for other scripts. Awake sets it only while it is still null, so a
    /// second GameManager leaves it pointing at the first.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Escape-handled panels. Update uses indexes 0 to 11: 10 is the pause panel, 0 to 5 and 11
    /// close at the first layer, 6 to 9 at the second.
    /// </summary>
    public GameObject[] backBtnObj;
    /// <summary>
    /// Shown once by Start on floor 5 while reviewIntInGame is 0.
    /// </summary>
    public GameObject reviewPop;
    /// <summary>
    /// Saved under "reviewNum": 0 means the review popup has not been shown yet, 1 means it has.
    /// </summary>
    public int reviewIntInGame;

    /// <summary>
    /// Walk direction that Update reads every frame: 0 stops, 1 up, 2 down, 3 right, 4 left. The
    /// Step methods set it; any other value leaves the hero still.
    /// </summary>
    public int herowalkNum;
    // The hero's walking speed in tiles a second (a map tile is 1 unit).
    const float walkSpeed = 3f;

    /// <summary>
    /// Sum of heroAtk, weaponATK, armorATK, ringATK and the avatar bonus GUserAtk; recomputed by
    /// Start, StatReset and the avatar equip methods rather than stored.
    /// </summary>
    public int totalAtk;
    /// <summary>
    /// Defence counterpart of totalAtk, built the same way from heroDfn, the equipment DEF values
    /// and GUserDef.
    /// </summary>
    public int totalDef;

    public int heroLv;
    public int heroHp;
    public int heroExp;
    public int heroAtk;
    public int heroDfn;

    /// <summary>
    /// Saved under "MainGold"; a new game sets it to 9999999 and saves it.
    /// </summary>
    public int gold;
    public int normalKey;
    public int rareKey;
    public int uniqeKey;
    public int statPoint;
    public int eventKey;
    public int switchButton;

    /// <summary>
    /// Maximum HP and the EXP needed for the level; the HP and EXP bars fill as heroHp / FullHp and
    /// heroExp / FullExp.
    /// </summary>
    public int FullHp;
    public int FullExp;

    public int FloorNum;

    public int weaponATK;
    public int weaponDEF;

    public int armorATK;
    public int armorDEF;

    public int ringATK;
    public int ringDEF;

    /// <summary>
    /// Avatar bonuses. Rank 1 sets GUserAtk to 30% of base plus equipment attack, rank 2 sets
    /// GUserDef the same way from defence; both are added last into totalAtk and totalDef.
    /// </summary>
    public int GUserAtk;
    public int GUserDef;

    public GameObject Hero;

    public GameObject HeroEmotionAni;

    /// <summary>
    /// Hero sprite objects for avatar rank 0, 1 and 2 in that order. Every toggle loop touches
    /// indexes 0 to 19, so each array needs at least 20 entries.
    /// </summary>
    public GameObject[] HeroAvataAni1;
    public GameObject[] HeroAvataAni2;
    public GameObject[] HeroAvataAni3;
    public UILabel heroLvLabel;
    public UILabel heroHpLabel;
    public UILabel heroExpLabel;
    public UILabel heroAtkLabel;
    public UILabel heroDfnLabel;

    public UILabel goldLabel;
    public UILabel heroNormalKeyLabel;
    public UILabel heroRareKeyLabel;
    public UILabel heroUniqeKeyLabel;

    public UILabel statPointLabel;

    public UILabel rCoinLabel;

    public UISprite heroHpBar;
    public UISprite heroExpBar;

    public UILabel floorNumLabel;


    /// <summary>
    /// Only NormalUIOff uses these here, hiding indexes 0 and 1; BattleUI is not touched in this
    /// class.
    /// </summary>
    public GameObject[] NormalUI;
    public GameObject[] BattleUI;
    
    /// <summary>
    /// Chosen final skill: 0, 1 or 2 selects that skill's icon and info panel in StatReset, 3 means
    /// none chosen. A new game starts at 3.
    /// </summary>
    public int finalBookNum;
    /// <summary>
    /// Equipped item ids: 0 is nothing, 1 to 10 switch on icon index id - 1 in both the outer and
    /// stat-panel icon arrays; other values show no icon.
    /// </summary>
    public int WeaponNum;
    public int ArmorNum;
    public int ringNum;

    public UILabel heroStatLv;
    public UILabel heroStatAtk;
    public UILabel heroStatDfn;
    public UILabel heroStatPoint;
    public UILabel heroStatHp;
    public UILabel heroStatExp;
    public UISprite heroStatHpBar;
    public UISprite heroStatExpBar;
    
    /// <summary>
    /// Copied from MainScene.instance.monlife[0] in Start; nothing else in this class reads it.
    /// </summary>
    public int testMonsterLife;

    /// <summary>
    /// Coin balance loaded from and saved to "tempCoin"; the avatar purchases cost 100 and
    /// DependSavefile costs 20.
    /// </summary>
    public int GtempCoin;
    public int CoinSel;
    /// <summary>
    /// Equipped avatar, saved under "userRank": 0 none, 1 the attack avatar, 2 the defence avatar.
    /// Start and StatReset pick the sprite set and bonus from it.
    /// </summary>
    public int GUserRank;

    /// <summary>
    /// Skill unlock flags: 1 hides the matching fSBlock, fVBlock or fBBlock in StatReset, 0 shows
    /// it; a new game clears all three to 0.
    /// </summary>
    public int finalSkillOn;
    public int finalVolOn;
    public int finalBOn;

    /// <summary>
    /// Overlays over the three final skills, shown while the matching unlock flag is 0.
    /// </summary>
    public GameObject fSBlock;
    public GameObject fVBlock;
    public GameObject fBBlock;
    /// <summary>
    /// Icons 0 to 2 and info panels 0 to 3 for finalBookNum; StatReset shows exactly the one
    /// matching it, with info panel 3 used for "no skill".
    /// </summary>
    public GameObject[] skillChoiceIcon;
    public GameObject[] skillChoiceInfor;

    public UILabel skillInforLabel;
    public UILabel equipBtnLabel;
    public UILabel unequipBtnLabel;

    public UILabel skillInforLabel1;
    public UILabel equipBtnLabel1;
    public UILabel unequipBtnLabel1;

    public UILabel skillInforLabel2;
    public UILabel equipBtnLabel2;
    public UILabel unequipBtnLabel2;

    public UILabel Noskillinfor;

    /// <summary>
    /// Equipped-item icons inside the stat panel; StatReset hides indexes 0 to 9 and then shows the
    /// one for the current id.
    /// </summary>
    public GameObject[] sWeaponIcon;
    public GameObject[] sArmorIcon;
    public GameObject[] sRingIcon;
    
    /// <summary>
    /// Equipped-item icons outside the stat panel, refreshed by Start and again by StatReset; each
    /// array needs at least 10 entries.
    /// </summary>
    public GameObject[] WeaponIconOut;
    public GameObject[] ArmorIconOut;
    public GameObject[] RingIconOut;

    /// <summary>
    /// Only index 2 is used: it is shown when statPoint is 0 and hidden when at least one point
    /// remains.
    /// </summary>
    public GameObject[] statUp;

    public UILabel itemInfor;
    public GameObject bookChioceBtn;

    public UILabel skillInformation;

    public GameObject GetItemNotice;
    public GameObject GetEqipNotice;
    public UILabel getItemLabel;
    public UILabel beforeStat;
    public UILabel afterStat;

    public UILabel yesGetItem;
    public UILabel noGetItem;

    public GameObject[] leftW;
    public GameObject[] rightW;

    public GameObject[] leftA;
    public GameObject[] rightA;
    public GameObject[] leftR;
    public GameObject[] rightR;


    /// <summary>
    /// Saved map progress per item, monster, lock and final book, read from PlayerPrefsElite keys
    /// such as "itemlife[3]". Start loads them, or deletes the keys on a new game.
    /// </summary>
    public int[] inGameItemLife;
    public int[] inGameMonLife;
    public int[] inGameLockLife;
    public int[] inGameFinalbookLife;

    public GameObject trapBlood;

    public GameObject GameOverBtn;

    /// <summary>
    /// Three control layouts: controllNum 0 shows index 2, 1 shows index 1, 2 shows index 0.
    /// pauseCancel[0] goes with layout 0 and pauseCancel[1] with the other two.
    /// </summary>
    public GameObject[] gameControll;
    public GameObject[] pauseCancel;
    /// <summary>
    /// Saved under "controllNum"; the Controll buttons only change and save it, so the layout
    /// switches the next time Start runs.
    /// </summary>
    public int controllNum;
    public int tutorialNum;

    /// <summary>
    /// Purchase overlays for avatar 0 and 1, hidden by DominateOpen once the avatar is owned or 100
    /// coins are on hand.
    /// </summary>
    public GameObject[] avataDoBlock;
    /// <summary>
    /// Equipped markers: index 0 is shown while rank 1 is on, index 1 while rank 2 is on.
    /// </summary>
    public GameObject[] avataChoiceBlock;
    public UILabel rareMoney;

    public GameObject gcoinNotice;
    /// <summary>
    /// Ownership flags for the two avatars, saved as "mBlacksuitNum" and "mDarkKnightNum"; 1 means
    /// bought.
    /// </summary>
    public int blacksuitNum;
    public int darkKnightNum;

    public GameObject teleportBlack;
    /// <summary>
    /// Runs before any Start, so other scripts can use instance from their own Start; a second copy
    /// does not replace the first.
    /// </summary>
    void Awake()
    {
        if (instance == null) {
            instance = this;
        }
    }
    
    /// <summary>
    /// Wires the whole scene from saved data. It must run after MainScene, SoundManager,
    /// BattleManager, SaveManager and Dialog have set their instances, and all label, icon and
    /// avatar arrays must be filled in the inspector.
    /// </summary>
    void Start()
    {
        // Reads monlife[0], so MainScene.instance.monlife must have at least one element.
        testMonsterLife = MainScene.instance.monlife[0];
        MainScene.instance.mLanguage = PlayerPrefs.GetInt("mLanguage");
        blacksuitNum = PlayerPrefs.GetInt("mBlacksuitNum");
        darkKnightNum = PlayerPrefs.GetInt("mDarkKnightNum");
        MainScene.instance.gameStart = PlayerPrefs.GetInt("gameStart");
        controllNum = PlayerPrefs.GetInt("controllNum");
        tutorialNum = PlayerPrefs.GetInt("MaintutoNum");
        reviewIntInGame = PlayerPrefs.GetInt("reviewNum");

        // Every PlayerPrefs.GetInt here returns 0 for a key that was never saved, so a fresh
        // install loads all zeros before the gameStart check below replaces them.
        heroLv = PlayerPrefs.GetInt("MainHeroLv");
        heroHp = PlayerPrefs.GetInt("MainHeroHp");
        heroExp = PlayerPrefs.GetInt("MainHeroExp");
        heroAtk = PlayerPrefs.GetInt("MainHeroAtk");
        heroDfn = PlayerPrefs.GetInt("MainHeroDfn");

        weaponATK = PlayerPrefs.GetInt("MainWeaponATK");
        weaponDEF = PlayerPrefs.GetInt("MainWeaponDEF");

        armorATK = PlayerPrefs.GetInt("MainArmorATK");
        armorDEF = PlayerPrefs.GetInt("MainArmorDEF");

        ringATK = PlayerPrefs.GetInt("MainRingATK");
        ringDEF = PlayerPrefs.GetInt("MainRingDEF");

        MainScene.instance.mLanguage = PlayerPrefs.GetInt("mLanguage");
        gold = PlayerPrefs.GetInt("MainGold");
        normalKey = PlayerPrefs.GetInt("MainNormalKey");
        rareKey = PlayerPrefs.GetInt("MainRareKey");
        uniqeKey = PlayerPrefs.GetInt("MainUniqeKey");
        eventKey = PlayerPrefs.GetInt("MainEventKey");
        FullHp = PlayerPrefs.GetInt("MainFullHp");
        FullExp = PlayerPrefs.GetInt("MainFullExp");
        statPoint = PlayerPrefs.GetInt("MainStatPoint");

        WeaponNum = PlayerPrefs.GetInt("MainWeaponNum");
        ArmorNum = PlayerPrefs.GetInt("MainArmorNum");
        finalBookNum = PlayerPrefs.GetInt("MainFinalBookNum");
        ringNum = PlayerPrefs.GetInt("MainRingNum");

        GtempCoin = PlayerPrefs.GetInt("tempCoin");
        GUserRank = PlayerPrefs.GetInt("userRank");
        GUserAtk = PlayerPrefs.GetInt("MainUserAtk");
        GUserDef = PlayerPrefs.GetInt("MainUserDef");

        // The floor number is kept in two places: FloorNum for this class's label and
        // MainScene.instance.stageFloor for the review and achievement checks further down.
        FloorNum = PlayerPrefs.GetInt("stageFloor");
        MainScene.instance.stageFloor = PlayerPrefs.GetInt("stageFloor");


        finalSkillOn = PlayerPrefs.GetInt("MainFinalskillOn");
        finalVolOn = PlayerPrefs.GetInt("MainVolSKillOn");
        finalBOn = PlayerPrefs.GetInt("MainBSkillOn");

        // Sound settings loaded into SoundManager; a new game overrides both to 0 and saves that.
        SoundManager.instance.musicSet = PlayerPrefs.GetInt("musicSet");
        SoundManager.instance.bgSet = PlayerPrefs.GetInt("bgSet");

        // gameStart 0 means a new run, whether from a fresh install or after Retrun. This branch
        // clears the saved map and writes the starting hero, then sets gameStart to 1 so the next
        // scene load takes the load branch.
        if (MainScene.instance.gameStart ==0)
        {
            tutorialNum = 1;
            controllNum = 0;
            Dialog.instance.dialogs[0].SetActive(true);
            // Opening dialog 0 and setting both sound values to 0 happen only on a new run.
            SoundManager.instance.bgSet = 0; SoundManager.instance.musicSet = 0;
            PlayerPrefs.SetInt("bgSet", 0); PlayerPrefs.SetInt("musicSet", 0);
            // Deletes one PlayerPrefsElite key per index, with the count taken from this object's
            // own arrays. Only the saved keys are removed; the arrays in memory keep their current
            // values.
            for(int i =0; i < instance.inGameMonLife.Length; i++)
            {
                PlayerPrefsElite.DeleteKey("monlife[" + i + "]");
            }
            for (int i = 0; i < instance.inGameItemLife.Length; i++)
            {
                PlayerPrefsElite.DeleteKey("itemlife[" + i + "]");
            }
            for (int i = 0; i < instance.inGameLockLife.Length; i++)
            {
                PlayerPrefsElite.DeleteKey("locklife[" + i + "]");
            }
            for(int i = 0; i < instance.inGameFinalbookLife.Length; i++)
            {
                PlayerPrefsElite.DeleteKey("finalBooklife[" + i + "]");
            }
            // Starting hero: level 1, 50 of 50 HP, 0 of 30 EXP, attack 10, defence 3, no equipment
            // (ids 0), no keys and finalBookNum 3 for no skill chosen.
            heroLv = 1;
            heroHp = 50;
            heroExp = 0;
            heroAtk = 10;
            heroDfn = 3;
            gold = 9999999;
            normalKey = 0;
            rareKey = 0;
            uniqeKey = 0;
            eventKey = 0;
            statPoint = 0;
            MainScene.instance.gameStart = 1;
            FullHp = 50;
            FullExp = 30;
            finalBookNum = 3;
            WeaponNum = 0;
            ArmorNum = 0;
            ringNum = 0;
            FloorNum = 0;
            weaponATK = 0;
            weaponDEF = 0;
            armorATK = 0;
            armorDEF = 0;
            ringATK = 0;
            ringDEF = 0;

            // All three final skills start locked, so StatReset shows all three block overlays.
            finalSkillOn = 0; finalVolOn = 0; finalBOn = 0;
           
            tutorialNum = 1;

            // The defaults are saved at once, so leaving the scene before any other save still
            // keeps the new run. FloorNum, coins and avatar data are not written here.
            PlayerPrefs.SetInt("MaintutoNum", tutorialNum);

            PlayerPrefs.SetInt("MainFinalskillOn", finalSkillOn);
            PlayerPrefs.SetInt("MainVolSKillOn", finalVolOn); PlayerPrefs.SetInt("MainBSkillOn", finalBOn);

            PlayerPrefs.SetInt("MainWeaponATK", weaponATK); PlayerPrefs.SetInt("MainWeaponDEF", weaponDEF);
            PlayerPrefs.SetInt("MainArmorATK", armorATK); PlayerPrefs.SetInt("MainArmorDEF", armorDEF);
            PlayerPrefs.SetInt("MainRingATK", ringATK); PlayerPrefs.SetInt("MainRingDEF", ringDEF);
            PlayerPrefs.SetInt("MainFinalBookNum", finalBookNum);
            PlayerPrefs.SetInt("MainWeaponNum", WeaponNum);
            PlayerPrefs.SetInt("MainArmorNum", ArmorNum);
            PlayerPrefs.SetInt("MainRingNum", ringNum);
            PlayerPrefs.SetInt("MainHeroLv",heroLv);
            PlayerPrefs.SetInt("MainHeroHp", heroHp);
            PlayerPrefs.SetInt("MainHeroExp", heroExp);
            PlayerPrefs.SetInt("MainHeroAtk", heroAtk);
            PlayerPrefs.SetInt("MainHeroDfn", heroDfn);
            PlayerPrefs.SetInt("MainGold", gold);
            PlayerPrefs.SetInt("MainNormalKey", normalKey);
            PlayerPrefs.SetInt("MainRareKey", rareKey);
            PlayerPrefs.SetInt("MainUniqeKey", uniqeKey);
            PlayerPrefs.SetInt("MainEventKey", eventKey);
            PlayerPrefs.SetInt("MainStatPoint", statPoint);
            PlayerPrefs.SetInt("gameStart", MainScene.instance.gameStart);
            PlayerPrefs.SetInt("MainFullHp", FullHp);
            PlayerPrefs.SetInt("MainFullExp", FullExp);
            // Set only on a new run; SaveManager reads this value.
            SaveManager.instance.upDownWhere = 2;
        }
        else if(MainScene.instance.gameStart == 1)
        {

            // Loop bounds come from MainScene's arrays, so each inGame array must be at least as
            // long as its MainScene counterpart. A key that was deleted on a new run reads back as
            // 0.
            for(int i = 0; i < MainScene.instance.itemlife.Length; i++)
            {
                instance.inGameItemLife[i] = PlayerPrefsElite.GetInt("itemlife[" + i + "]");
            }
            for (int i = 0; i < MainScene.instance.monlife.Length; i++)
            {
                instance.inGameMonLife[i] = PlayerPrefsElite.GetInt("monlife[" + i + "]");
            }
            for (int i = 0; i < MainScene.instance.locklife.Length; i++)
            {
                instance.inGameLockLife[i] = PlayerPrefsElite.GetInt("locklife[" + i + "]");
            }
            for (int i = 0; i < MainScene.instance.finalBooklife.Length; i++)
            {
                instance.inGameFinalbookLife[i] = PlayerPrefsElite.GetInt("finalBooklife[" + i + "]");
            }
        }

        //유저 전투력 불러오기
        if (GUserRank == 1)
        {
            // Rank 1 recomputes the attack bonus from current stats. Example: heroAtk 10 +
            // weaponATK 5 + armorATK 0 + ringATK 2 = 17, and 17 × 0.3 = 5.1 rounds to 5, so
            // totalAtk is 22. GUserDef keeps its value loaded from "MainUserDef".
            GUserAtk = (int)Mathf.Round((heroAtk + weaponATK + armorATK + ringATK) * 0.3f);
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(true);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(false);
            }

            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }
        else if (GUserRank == 2)
        {
            // Rank 2 mirrors rank 1 on defence: heroDfn 3 + 7 from equipment = 10, 10 × 0.3 = 3,
            // so totalDef is 13. GUserAtk keeps its loaded value.
            GUserDef = (int)Mathf.Round((heroDfn + weaponDEF + armorDEF + ringDEF) * 0.3f);
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(true);
            }


            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }
        else if (GUserRank == 0)
        {
            // Rank 0 shows the plain sprite set and adds GUserAtk and GUserDef exactly as loaded
            // from "MainUserAtk" and "MainUserDef", without recomputing them.
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(true);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(false);
            }


            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }

        // Recomputed after the rank branches, so totals exist even when GUserRank holds a value
        // other than 0, 1 or 2; in that case no avatar sprite set is toggled.
        totalAtk = heroAtk + weaponATK + armorATK + ringATK +  GUserAtk;
        totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;

        heroLvLabel.text = "" + heroLv;
        heroHpLabel.text = "" + heroHp + " / " + FullHp;
        heroExpLabel.text = "" + heroExp + " / " + FullExp;
        heroAtkLabel.text = "" + totalAtk;
        heroDfnLabel.text = "" + totalDef;
        goldLabel.text = "" + gold;
        heroNormalKeyLabel.text = "" + normalKey;
        heroRareKeyLabel.text = "" + rareKey;
        heroUniqeKeyLabel.text = "" + uniqeKey;
        statPointLabel.text = "" + statPoint;
        floorNumLabel.text = "" + FloorNum;
        rCoinLabel.text = "" + GtempCoin;



        // The 1f turns the division into float: heroHp 30 with FullHp 50 gives 0.6, where integer
        // division would give 0.
        heroHpBar.fillAmount = heroHp * 1f / FullHp;
        heroExpBar.fillAmount = heroExp * 1f / FullExp;

        // All ten icons of each kind are hidden first, so at most one per kind is shown after the
        // id checks below.
        for (int i = 0; i < 10; i++)
        {
            WeaponIconOut[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            ArmorIconOut[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            RingIconOut[i].SetActive(false);
        }

        // With no weapon the info label gets the hint text in the current language; a language
        // index outside 0 to 3 leaves it as it was.
        if (WeaponNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if(MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (WeaponNum == 1)
        {
            // Id n shows icon n - 1: WeaponNum 4 shows WeaponIconOut[3].
            WeaponIconOut[0].SetActive(true);
        }
        else if (WeaponNum == 2)
        {
            WeaponIconOut[1].SetActive(true);
        }
        else if (WeaponNum == 3)
        {
            WeaponIconOut[2].SetActive(true);
        }
        else if (WeaponNum == 4)
        {
            WeaponIconOut[3].SetActive(true);
        }
        else if (WeaponNum == 5)
        {
            WeaponIconOut[4].SetActive(true);
        }
        else if (WeaponNum == 6)
        {
            WeaponIconOut[5].SetActive(true);
        }
        else if (WeaponNum == 7)
        {
            WeaponIconOut[6].SetActive(true);
        }
        else if (WeaponNum == 8)
        {
            WeaponIconOut[7].SetActive(true);
        }
        else if (WeaponNum == 9)
        {
            WeaponIconOut[8].SetActive(true);
        }
        else if (WeaponNum == 10)
        {
            WeaponIconOut[9].SetActive(true);
        }

        // Same id-to-icon rule for armour; with no armour the hint text is written again.
        if (ArmorNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ArmorNum == 1)
        {
            ArmorIconOut[0].SetActive(true);
        }
        else if (ArmorNum == 2)
        {
            ArmorIconOut[1].SetActive(true);
        }
        else if (ArmorNum == 3)
        {
            ArmorIconOut[2].SetActive(true);
        }
        else if (ArmorNum == 4)
        {
            ArmorIconOut[3].SetActive(true);
        }
        else if (ArmorNum == 5)
        {
            ArmorIconOut[4].SetActive(true);
        }
        else if (ArmorNum == 6)
        {
            ArmorIconOut[5].SetActive(true);
        }
        else if (ArmorNum == 7)
        {
            ArmorIconOut[6].SetActive(true);
        }
        else if (ArmorNum == 8)
        {
            ArmorIconOut[7].SetActive(true);
        }
        else if (ArmorNum == 9)
        {
            ArmorIconOut[8].SetActive(true);
        }
        else if (ArmorNum == 10)
        {
            ArmorIconOut[9].SetActive(true);
        }

        // Same id-to-icon rule for the ring.
        if (ringNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ringNum == 1)
        {
            RingIconOut[0].SetActive(true);
        }
        else if(ringNum == 2)
        {
            RingIconOut[1].SetActive(true);
        }
        else if (ringNum == 3)
        {
            RingIconOut[2].SetActive(true);
        }
        else if (ringNum == 4)
        {
            RingIconOut[3].SetActive(true);
        }
        else if (ringNum == 5)
        {
            RingIconOut[4].SetActive(true);
        }
        else if (ringNum == 6)
        {
            RingIconOut[5].SetActive(true);
        }
        else if (ringNum == 7)
        {
            RingIconOut[6].SetActive(true);
        }
        else if (ringNum == 8)
        {
            RingIconOut[7].SetActive(true);
        }
        else if (ringNum == 9)
        {
            RingIconOut[8].SetActive(true);
        }
        else if (ringNum == 10)
        {
            RingIconOut[9].SetActive(true);
        }

        // The three control values pick one layout and one pause-cancel object; any other value
        // changes neither.
        if (controllNum == 0)
        {
            gameControll[0].SetActive(false); gameControll[1].SetActive(false); gameControll[2].SetActive(true);
            pauseCancel[0].SetActive(true); pauseCancel[1].SetActive(false);
        }
        else if (controllNum == 1)
        {
            gameControll[0].SetActive(false); gameControll[1].SetActive(true); gameControll[2].SetActive(false);
            pauseCancel[0].SetActive(false); pauseCancel[1].SetActive(true);
        }
        else if (controllNum == 2)
        {
            gameControll[0].SetActive(true); gameControll[1].SetActive(false); gameControll[2].SetActive(false);
            pauseCancel[0].SetActive(false); pauseCancel[1].SetActive(true);
        }

        //배틀용 아바타들 체크
        for(int i = 0; i < 51; i++)
        {
            // Hides indexes 0 to 50 of all three battle avatar arrays, so each needs 51 entries.
            // Which one shows in a fight is left to BattleManager.
            BattleManager.instance.battleAvata1[i].SetActive(false);
            BattleManager.instance.battleAvata2[i].SetActive(false);
            BattleManager.instance.battleAvata3[i].SetActive(false);
        }

        //리뷰 팝업 확인
        if (MainScene.instance.stageFloor == 5 && reviewIntInGame == 0)
        {
            // Shown only on floor 5 and only once; saving 1 keeps it from appearing on later
            // loads.
            reviewPop.SetActive(true);
            reviewIntInGame = 1; //1이면 안됨 0이면 띄워
            PlayerPrefs.SetInt("reviewNum", reviewIntInGame);
        }

        //업적 체크
        if(MainScene.instance.stageFloor == 2)
        {
            // Reports each floor achievement as complete (100.0) every time Start runs on that
            // floor. The null callback means the result is not checked.
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FLOOR_2", 100.0, null);
        }
        else if (MainScene.instance.stageFloor == 4)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FLOOR_4", 100.0, null);
        }
        else if(MainScene.instance.stageFloor == 6)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FLOOR_6", 100.0, null);
        }
        else if(MainScene.instance.stageFloor == 8)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FLOOR_8", 100.0, null);
        }
        else if(MainScene.instance.stageFloor == 9)
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FLOOR_9", 100.0, null);
        }

        //언어별 UI판별 
        if (MainScene.instance.mLanguage == 0)
        {
            // Languages 0, 1 and 3 show the Other hand objects and hide the Jan ones; only 2 does
            // the reverse. Of the three label sets, 0 shows Korea, 2 Japan, and 1 and 3 Inter.
            BattleManager.instance.ChamHeroHandJan[0].SetActive(false); BattleManager.instance.ChamHeroHandJan[1].SetActive(false); BattleManager.instance.ChamHeroHandJan[2].SetActive(false);
            BattleManager.instance.ChamHeroHandOther[0].SetActive(true); BattleManager.instance.ChamHeroHandOther[1].SetActive(true); BattleManager.instance.ChamHeroHandOther[2].SetActive(true);

            BattleManager.instance.ChamMonsterHandJan[0].SetActive(false); BattleManager.instance.ChamMonsterHandJan[1].SetActive(false); BattleManager.instance.ChamMonsterHandJan[2].SetActive(false);
            BattleManager.instance.ChamMonsterHandOther[0].SetActive(true); BattleManager.instance.ChamMonsterHandOther[1].SetActive(true); BattleManager.instance.ChamMonsterHandOther[2].SetActive(true);

            BattleManager.instance.ChamLabelJapan[0].SetActive(false); BattleManager.instance.ChamLabelJapan[1].SetActive(false); BattleManager.instance.ChamLabelJapan[2].SetActive(false);
            BattleManager.instance.ChamLabelKorea[0].SetActive(true); BattleManager.instance.ChamLabelKorea[1].SetActive(true); BattleManager.instance.ChamLabelKorea[2].SetActive(true);
            BattleManager.instance.ChamLabelInter[0].SetActive(false); BattleManager.instance.ChamLabelInter[1].SetActive(false); BattleManager.instance.ChamLabelInter[2].SetActive(false);
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            BattleManager.instance.ChamHeroHandJan[0].SetActive(false); BattleManager.instance.ChamHeroHandJan[1].SetActive(false); BattleManager.instance.ChamHeroHandJan[2].SetActive(false);
            BattleManager.instance.ChamHeroHandOther[0].SetActive(true); BattleManager.instance.ChamHeroHandOther[1].SetActive(true); BattleManager.instance.ChamHeroHandOther[2].SetActive(true);

            BattleManager.instance.ChamMonsterHandJan[0].SetActive(false); BattleManager.instance.ChamMonsterHandJan[1].SetActive(false); BattleManager.instance.ChamMonsterHandJan[2].SetActive(false);
            BattleManager.instance.ChamMonsterHandOther[0].SetActive(true); BattleManager.instance.ChamMonsterHandOther[1].SetActive(true); BattleManager.instance.ChamMonsterHandOther[2].SetActive(true);

            BattleManager.instance.ChamLabelJapan[0].SetActive(false); BattleManager.instance.ChamLabelJapan[1].SetActive(false); BattleManager.instance.ChamLabelJapan[2].SetActive(false);
            BattleManager.instance.ChamLabelKorea[0].SetActive(false); BattleManager.instance.ChamLabelKorea[1].SetActive(false); BattleManager.instance.ChamLabelKorea[2].SetActive(false);
            BattleManager.instance.ChamLabelInter[0].SetActive(true); BattleManager.instance.ChamLabelInter[1].SetActive(true); BattleManager.instance.ChamLabelInter[2].SetActive(true);
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            BattleManager.instance.ChamHeroHandJan[0].SetActive(true); BattleManager.instance.ChamHeroHandJan[1].SetActive(true); BattleManager.instance.ChamHeroHandJan[2].SetActive(true);
            BattleManager.instance.ChamHeroHandOther[0].SetActive(false); BattleManager.instance.ChamHeroHandOther[1].SetActive(false); BattleManager.instance.ChamHeroHandOther[2].SetActive(false);

            BattleManager.instance.ChamMonsterHandJan[0].SetActive(true); BattleManager.instance.ChamMonsterHandJan[1].SetActive(true); BattleManager.instance.ChamMonsterHandJan[2].SetActive(true);
            BattleManager.instance.ChamMonsterHandOther[0].SetActive(false); BattleManager.instance.ChamMonsterHandOther[1].SetActive(false); BattleManager.instance.ChamMonsterHandOther[2].SetActive(false);

            BattleManager.instance.ChamLabelJapan[0].SetActive(true); BattleManager.instance.ChamLabelJapan[1].SetActive(true); BattleManager.instance.ChamLabelJapan[2].SetActive(true);
            BattleManager.instance.ChamLabelKorea[0].SetActive(false); BattleManager.instance.ChamLabelKorea[1].SetActive(false); BattleManager.instance.ChamLabelKorea[2].SetActive(false);
            BattleManager.instance.ChamLabelInter[0].SetActive(false); BattleManager.instance.ChamLabelInter[1].SetActive(false); BattleManager.instance.ChamLabelInter[2].SetActive(false);
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            BattleManager.instance.ChamHeroHandJan[0].SetActive(false); BattleManager.instance.ChamHeroHandJan[1].SetActive(false); BattleManager.instance.ChamHeroHandJan[2].SetActive(false);
            BattleManager.instance.ChamHeroHandOther[0].SetActive(true); BattleManager.instance.ChamHeroHandOther[1].SetActive(true); BattleManager.instance.ChamHeroHandOther[2].SetActive(true);

            BattleManager.instance.ChamMonsterHandJan[0].SetActive(false); BattleManager.instance.ChamMonsterHandJan[1].SetActive(false); BattleManager.instance.ChamMonsterHandJan[2].SetActive(false);
            BattleManager.instance.ChamMonsterHandOther[0].SetActive(true); BattleManager.instance.ChamMonsterHandOther[1].SetActive(true); BattleManager.instance.ChamMonsterHandOther[2].SetActive(true);

            BattleManager.instance.ChamLabelJapan[0].SetActive(false); BattleManager.instance.ChamLabelJapan[1].SetActive(false); BattleManager.instance.ChamLabelJapan[2].SetActive(false);
            BattleManager.instance.ChamLabelKorea[0].SetActive(false); BattleManager.instance.ChamLabelKorea[1].SetActive(false); BattleManager.instance.ChamLabelKorea[2].SetActive(false);
            BattleManager.instance.ChamLabelInter[0].SetActive(true); BattleManager.instance.ChamLabelInter[1].SetActive(true); BattleManager.instance.ChamLabelInter[2].SetActive(true);
        }
    }

    /// <summary>
    /// Packs the timer as minutes × 1000 + seconds × 10, so the value keeps tenths of a second.
    /// Example: 3 minutes 25.57 seconds → 3000 + 255.7 = 3255.7, cast to 3255. Below 100 seconds,
    /// seconds × 10 stays under 1000, so a later minute always packs higher.
    /// </summary>
    public void LeaderBoardTimeSet()
    {
        TimeManager.instance.time = TimeManager.instance.minutes * 1000f + TimeManager.instance.seconds * 10f;
        int packedTime = (int)TimeManager.instance.time;

        // Saves only when the packed value is higher than MainScene.instance.leaderTime; an equal
        // or lower time is not written, and leaderTime in memory is not updated here.
        if (packedTime > MainScene.instance.leaderTime)
        {
            PlayerPrefs.SetInt("leaderTime", packedTime);
        }
    }

    /// <summary>
    /// The five Step handlers only set herowalkNum; Update does the moving each frame until NoStep
    /// sets it back to 0.
    /// </summary>
    public void NoStep()
    {
        herowalkNum = 0;
    }
    public void StepUp()
    {
        herowalkNum = 1;
    }
    public void StepDown()
    {
        herowalkNum = 2;
    }
    public void StepRight()
    {
        herowalkNum = 3;
    }
    public void StepLeft()
    {
        herowalkNum = 4;
    }

    /// <summary>
    /// A time scale of 0 makes Time.deltaTime 0, so the walk step in Update becomes 0 and the hero
    /// stops while the game is paused.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void UnPause()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Marks the save as a new run: the next Start goes through the reset branch and wipes the
    /// saved map.
    /// </summary>
    public void Retrun()
    {
        MainScene.instance.gameStart = 0;
        PlayerPrefs.SetInt("gameStart", 0);
    }

    /// <summary>
    /// Sets both current and maximum HP to 50 and saves them; labels and bars keep their old values
    /// until StatReset or Start runs.
    /// </summary>
    public void HpSet()
    {
        FullHp = 50;
        heroHp = 50;
        PlayerPrefs.SetInt("MainHeroHp", heroHp);
        PlayerPrefs.SetInt("MainFullHp", FullHp);
    }

    /// <summary>
    /// Redraws every stat-related panel from the current fields. Upgrade and equip handlers call it
    /// after changing a value. It recomputes the avatar bonus and totals, sets both label sets and
    /// bars, skill texts, lock overlays, the chosen-skill panel and the equipment icons in the stat
    /// panel and outside it.
    /// </summary>
    public void StatReset()
    {

        // The same rank logic as Start: ranks 1 and 2 recompute their bonus from current stats, so
        // a stat upgrade also raises the avatar bonus.
        if (GUserRank == 1)
        {
            GUserAtk = (int)Mathf.Round((heroAtk + weaponATK + armorATK + ringATK) * 0.3f);
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(true);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(false);
            }

            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }
        else if (GUserRank == 2)
        {
            GUserDef = (int)Mathf.Round((heroDfn + weaponDEF + armorDEF + ringDEF) * 0.3f);
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(true);
            }

            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }
        else if (GUserRank == 0)
        {
            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni1[i].SetActive(true);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni2[i].SetActive(false);
            }

            for (int i = 0; i < 20; i++)
            {
                HeroAvataAni3[i].SetActive(false);
            }

            totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
            totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
            heroAtkLabel.text = "" + totalAtk;
            heroDfnLabel.text = "" + totalDef;
        }

        // Recomputed after the rank branches, so totals are right even for a rank value outside 0
        // to 2.
        totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
        totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;

        // The stat panel labels and the main status labels both get the same values, so the two
        // views agree after every change.
        heroStatLv.text = "" + heroLv;
        heroStatAtk.text = "" + totalAtk;
        heroStatDfn.text = "" + totalDef;
        heroStatPoint.text = "" + statPoint;
        heroStatHp.text = "" + heroHp + " / " + FullHp;
        heroStatExp.text = "" + heroExp + " / " + FullExp;
        rCoinLabel.text = "" + GtempCoin;

        heroLvLabel.text = "" + heroLv;
        heroHpLabel.text = "" + heroHp + " / " + FullHp;
        heroExpLabel.text = "" + heroExp + " / " + FullExp;
        heroAtkLabel.text = "" + totalAtk;
        heroDfnLabel.text = "" + totalDef;
        goldLabel.text = "" + gold;
        heroNormalKeyLabel.text = "" + normalKey;
        heroRareKeyLabel.text = "" + rareKey;
        heroUniqeKeyLabel.text = "" + uniqeKey;
        statPointLabel.text = "" + statPoint;
        floorNumLabel.text = "" + FloorNum;
        rCoinLabel.text = "" + GtempCoin;

        heroHpBar.fillAmount = heroHp * 1f / FullHp;
        heroExpBar.fillAmount = heroExp * 1f / FullExp;
        heroStatHpBar.fillAmount = heroHp * 1f / FullHp;
        heroStatExpBar.fillAmount = heroExp * 1f / FullExp;

        // Writes the description and button texts of all three skills first; the finalBookNum
        // branch below then rewrites the texts of the chosen one.
        if (MainScene.instance.mLanguage == 0)
        {
            skillInforLabel1.text = "볼케이노 데미지 x 6(방어무시)";
            equipBtnLabel1.text = "장착";
            unequipBtnLabel1.text = "해제";
            skillInforLabel.text = "파이널 어택 데미지 x 8";
            equipBtnLabel.text = "장착";
            unequipBtnLabel.text = "해제";
            skillInforLabel2.text = "완전 회복!";
            equipBtnLabel2.text = "장착";
            unequipBtnLabel2.text = "해제";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInforLabel1.text = "Volcano damage x6 (ignore defense)";
            equipBtnLabel1.text = "Equip";
            unequipBtnLabel1.text = "Cancel";
            skillInforLabel.text = "Final attack damage x8";
            equipBtnLabel.text = "Equip";
            unequipBtnLabel.text = "Cancel";
            skillInforLabel2.text = "Complete Recovery!";
            equipBtnLabel2.text = "Equip";
            unequipBtnLabel2.text = "Cancel";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInforLabel1.text = "ボルケーノダメージ×6（防御無視";
            equipBtnLabel1.text = "装着";
            unequipBtnLabel1.text = "解除";
            skillInforLabel.text = "ファイナルアタックダメージ ×8";
            equipBtnLabel.text = "装着";
            unequipBtnLabel.text = "解除";
            skillInforLabel2.text = "完全回復";
            equipBtnLabel2.text = "装着";
            unequipBtnLabel2.text = "解除";
        }
        else if(MainScene.instance.mLanguage == 3)
        {
            skillInforLabel1.text = "火山伤害x6（无视防御）";
            equipBtnLabel1.text = "装备";
            unequipBtnLabel1.text = "解除";
            skillInforLabel.text = "最后攻击伤害x8";
            equipBtnLabel.text = "装备";
            unequipBtnLabel.text = "解除";
            skillInforLabel2.text = "完全回复！";
            equipBtnLabel2.text = "装备";
            unequipBtnLabel2.text = "解除";
        }


        // A flag of 1 hides the overlay and 0 shows it; any other value leaves the overlay as it
        // was.
        if(finalSkillOn == 1)
        {
            fSBlock.SetActive(false);
        }
        else if(finalSkillOn == 0)
        {
            fSBlock.SetActive(true);
        }

        if (finalVolOn == 1)
        {
            fVBlock.SetActive(false);
        }
        else if (finalVolOn == 0)
        {
            fVBlock.SetActive(true);
        }

        if (finalBOn == 1)
        {
            fBBlock.SetActive(false);
        }
        else if (finalBOn == 0)
        {
            fBBlock.SetActive(true);
        }


        // Only the chosen skill's icon and info panel are shown, and the choose button stays
        // visible for choices 0 to 2.
        if (finalBookNum == 0)
        {
            bookChioceBtn.SetActive(true);
            skillChoiceIcon[0].SetActive(true);
            skillChoiceIcon[1].SetActive(false);
            skillChoiceIcon[2].SetActive(false);
            skillChoiceInfor[0].SetActive(true);
            skillChoiceInfor[1].SetActive(false);
            skillChoiceInfor[2].SetActive(false);
            skillChoiceInfor[3].SetActive(false);
            if (MainScene.instance.mLanguage == 0)
            {
                skillInforLabel.text = "파이널 어택 데미지 x 8";
                equipBtnLabel.text = "장착";
                unequipBtnLabel.text = "해제";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                skillInforLabel.text = "Final attack damage x8";
                equipBtnLabel.text = "Equip";
                unequipBtnLabel.text = "Cancel";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                skillInforLabel.text = "ファイナルアタックダメージ ×8";
                equipBtnLabel.text = "装着";
                unequipBtnLabel.text = "解除";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                skillInforLabel.text = "最后攻击伤害x8";
                equipBtnLabel.text = "装备";
                unequipBtnLabel.text = "解除";
            }
        }
        else if (finalBookNum == 1)
        {
            bookChioceBtn.SetActive(true);
            skillChoiceIcon[0].SetActive(false);
            skillChoiceIcon[1].SetActive(true);
            skillChoiceIcon[2].SetActive(false);
            skillChoiceInfor[0].SetActive(false);
            skillChoiceInfor[1].SetActive(true);
            skillChoiceInfor[2].SetActive(false);
            skillChoiceInfor[3].SetActive(false);
            if (MainScene.instance.mLanguage == 0)
            {
                skillInforLabel1.text = "볼케이노 데미지 x 6(방어무시)";
                equipBtnLabel1.text = "장착";
                unequipBtnLabel1.text = "해제";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                skillInforLabel1.text = "Volcano damage x6 (ignore defense)";
                equipBtnLabel1.text = "Equip";
                unequipBtnLabel1.text = "Cancel";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                skillInforLabel1.text = "ボルケーノダメージ×6（防御無視）";
                equipBtnLabel1.text = "装备";
                unequipBtnLabel1.text = "解除";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                skillInforLabel1.text = "火山伤害x6（无视防御）";
                equipBtnLabel1.text = "装备";
                unequipBtnLabel1.text = "解除";
            }
        }
        else if (finalBookNum == 2)
        {
            bookChioceBtn.SetActive(true);
            skillChoiceIcon[0].SetActive(false);
            skillChoiceIcon[1].SetActive(false);
            skillChoiceIcon[2].SetActive(true);
            skillChoiceInfor[0].SetActive(false);
            skillChoiceInfor[1].SetActive(false);
            skillChoiceInfor[2].SetActive(true);
            skillChoiceInfor[3].SetActive(false);
            if (MainScene.instance.mLanguage == 0)
            {
                skillInforLabel2.text = "완전 회복!";
                equipBtnLabel2.text = "장착";
                unequipBtnLabel2.text = "해제";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                skillInforLabel2.text = "Complete Recovery!";
                equipBtnLabel2.text = "Equip";
                unequipBtnLabel2.text = "Cancel";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                skillInforLabel2.text = "完全回復!";
                equipBtnLabel2.text = "装着";
                unequipBtnLabel2.text = "解除";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                skillInforLabel2.text = "完全回复！";
                equipBtnLabel2.text = "装备";
                unequipBtnLabel2.text = "解除";
            }
        }
        else if (finalBookNum == 3)
        {
            // With no skill chosen the choose button and all three icons are hidden, and info
            // panel 3 carries the "no skill" text.
            if (MainScene.instance.mLanguage == 0)
            {
                Noskillinfor.text = "사용 가능한 스킬이 없습니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                Noskillinfor.text = "There is no skill that you can use.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                Noskillinfor.text = "使用できるスキルがありません。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                Noskillinfor.text = "没有可以使用的技能。";
            }
            bookChioceBtn.SetActive(false);
            skillChoiceIcon[0].SetActive(false);
            skillChoiceIcon[1].SetActive(false);
            skillChoiceIcon[2].SetActive(false);
            skillChoiceInfor[0].SetActive(false);
            skillChoiceInfor[1].SetActive(false);
            skillChoiceInfor[2].SetActive(false);
            skillChoiceInfor[3].SetActive(true);
        }

        //착용중인 장비 아이콘 표시
        for (int i = 0; i < 10; i++)
        {
            sWeaponIcon[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            sArmorIcon[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            sRingIcon[i].SetActive(false);
        }

        if (WeaponNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (WeaponNum == 1)
        {
            sWeaponIcon[0].SetActive(true);
        }
        else if (WeaponNum == 2)
        {
            sWeaponIcon[1].SetActive(true);
        }
        else if (WeaponNum == 3)
        {
            sWeaponIcon[2].SetActive(true);
        }
        else if (WeaponNum == 4)
        {
            sWeaponIcon[3].SetActive(true);
        }
        else if (WeaponNum == 5)
        {
            sWeaponIcon[4].SetActive(true);
        }
        else if (WeaponNum == 6)
        {
            sWeaponIcon[5].SetActive(true);
        }
        else if (WeaponNum == 7)
        {
            sWeaponIcon[6].SetActive(true);
        }
        else if (WeaponNum == 8)
        {
            sWeaponIcon[7].SetActive(true);
        }
        else if (WeaponNum == 9)
        {
            sWeaponIcon[8].SetActive(true);
        }
        else if (WeaponNum == 10)
        {
            sWeaponIcon[9].SetActive(true);
        }

        if (ArmorNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ArmorNum == 1)
        {
            sArmorIcon[0].SetActive(true);
        }
        else if (ArmorNum == 2)
        {
            sArmorIcon[1].SetActive(true);
        }
        else if (ArmorNum == 3)
        {
            sArmorIcon[2].SetActive(true);
        }
        else if (ArmorNum == 4)
        {
            sArmorIcon[3].SetActive(true);
        }
        else if (ArmorNum == 5)
        {
            sArmorIcon[4].SetActive(true);
        }
        else if (ArmorNum == 6)
        {
            sArmorIcon[5].SetActive(true);
        }
        else if (ArmorNum == 7)
        {
            sArmorIcon[6].SetActive(true);
        }
        else if (ArmorNum == 8)
        {
            sArmorIcon[7].SetActive(true);
        }
        else if (ArmorNum == 9)
        {
            sArmorIcon[8].SetActive(true);
        }
        else if (ArmorNum == 10)
        {
            sArmorIcon[9].SetActive(true);
        }

        if (ringNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ringNum == 1)
        {
            sRingIcon[0].SetActive(true);
        }
        else if (ringNum == 2)
        {
            sRingIcon[1].SetActive(true);
        }
        else if (ringNum == 3)
        {
            sRingIcon[2].SetActive(true);
        }
        else if (ringNum == 4)
        {
            sRingIcon[3].SetActive(true);
        }
        else if (ringNum == 5)
        {
            sRingIcon[4].SetActive(true);
        }
        else if (ringNum == 6)
        {
            sRingIcon[5].SetActive(true);
        }
        else if (ringNum == 7)
        {
            sRingIcon[6].SetActive(true);
        }
        else if (ringNum == 8)
        {
            sRingIcon[7].SetActive(true);
        }
        else if (ringNum == 9)
        {
            sRingIcon[8].SetActive(true);
        }
        else if (ringNum == 10)
        {
            sRingIcon[9].SetActive(true);
        }

        // Written after the equipment checks, so the info label always ends with the hint text
        // whatever the ids are.
        if (MainScene.instance.mLanguage == 0)
        {
            itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            itemInfor.text = "Information appears when you click on equipment icon.";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            itemInfor.text = "装備ボタンを押すと情報を確認できます。";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            itemInfor.text = "点击装备图标可以查看信息。";
        }

        // A negative statPoint matches neither branch and leaves statUp[2] as it was.
        if(statPoint >= 1)
        {
            statUp[2].SetActive(false);
        }
        else if(statPoint == 0)
        {
            statUp[2].SetActive(true);
        }

        // The outer equipment icons are redrawn here too, so equipping in the stat panel also
        // updates the icons outside it.
        for (int i = 0; i < 10; i++)
        {
            WeaponIconOut[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            ArmorIconOut[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            RingIconOut[i].SetActive(false);
        }

        if (WeaponNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (WeaponNum == 1)
        {
            WeaponIconOut[0].SetActive(true);
        }
        else if (WeaponNum == 2)
        {
            WeaponIconOut[1].SetActive(true);
        }
        else if (WeaponNum == 3)
        {
            WeaponIconOut[2].SetActive(true);
        }
        else if (WeaponNum == 4)
        {
            WeaponIconOut[3].SetActive(true);
        }
        else if (WeaponNum == 5)
        {
            WeaponIconOut[4].SetActive(true);
        }
        else if (WeaponNum == 6)
        {
            WeaponIconOut[5].SetActive(true);
        }
        else if (WeaponNum == 7)
        {
            WeaponIconOut[6].SetActive(true);
        }
        else if (WeaponNum == 8)
        {
            WeaponIconOut[7].SetActive(true);
        }
        else if (WeaponNum == 9)
        {
            WeaponIconOut[8].SetActive(true);
        }
        else if (WeaponNum == 10)
        {
            WeaponIconOut[9].SetActive(true);
        }

        if (ArmorNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ArmorNum == 1)
        {
            ArmorIconOut[0].SetActive(true);
        }
        else if (ArmorNum == 2)
        {
            ArmorIconOut[1].SetActive(true);
        }
        else if (ArmorNum == 3)
        {
            ArmorIconOut[2].SetActive(true);
        }
        else if (ArmorNum == 4)
        {
            ArmorIconOut[3].SetActive(true);
        }
        else if (ArmorNum == 5)
        {
            ArmorIconOut[4].SetActive(true);
        }
        else if (ArmorNum == 6)
        {
            ArmorIconOut[5].SetActive(true);
        }
        else if (ArmorNum == 7)
        {
            ArmorIconOut[6].SetActive(true);
        }
        else if (ArmorNum == 8)
        {
            ArmorIconOut[7].SetActive(true);
        }
        else if (ArmorNum == 9)
        {
            ArmorIconOut[8].SetActive(true);
        }
        else if (ArmorNum == 10)
        {
            ArmorIconOut[9].SetActive(true);
        }

        if (ringNum == 0)
        {
            if (MainScene.instance.mLanguage == 0)
            {
                itemInfor.text = "장비 아이콘을 누르면 정보가 나타납니다.";
            }
            else if (MainScene.instance.mLanguage == 1)
            {
                itemInfor.text = "Information appears when you click on equipment icon.";
            }
            else if (MainScene.instance.mLanguage == 2)
            {
                itemInfor.text = "装備ボタンを押すと情報を確認できます。";
            }
            else if (MainScene.instance.mLanguage == 3)
            {
                itemInfor.text = "点击装备图标可以查看信息。";
            }
        }
        else if (ringNum == 1)
        {
            RingIconOut[0].SetActive(true);
        }
        else if (ringNum == 2)
        {
            RingIconOut[1].SetActive(true);
        }
        else if (ringNum == 3)
        {
            RingIconOut[2].SetActive(true);
        }
        else if (ringNum == 4)
        {
            RingIconOut[3].SetActive(true);
        }
        else if (ringNum == 5)
        {
            RingIconOut[4].SetActive(true);
        }
        else if (ringNum == 6)
        {
            RingIconOut[5].SetActive(true);
        }
        else if (ringNum == 7)
        {
            RingIconOut[6].SetActive(true);
        }
        else if (ringNum == 8)
        {
            RingIconOut[7].SetActive(true);
        }
        else if (ringNum == 9)
        {
            RingIconOut[8].SetActive(true);
        }
        else if (ringNum == 10)
        {
            RingIconOut[9].SetActive(true);
        }

        // Resets the skill description label to its hint until a SkillInformation handler replaces
        // it.
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "스킬을 누르면 정보를 확인 할 수 있습니다.";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "You can check the information.";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "スキルを押すと情報を確認できます。";
        }
        else if(MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "点击技能可以查看信息。";
        }
    }

    /// <summary>
    /// The four Choiced handlers save the final skill choice only; the panel changes once StatReset
    /// runs.
    /// </summary>
    public void FinalSkillChoiced()
    {
        finalBookNum = 0;
        PlayerPrefs.SetInt("MainFinalBookNum", 0);
    }
    public void FinalVolChoiced()
    {
        finalBookNum = 1;
        PlayerPrefs.SetInt("MainFinalBookNum", 1);
    }
    public void FinalBChoiced()
    {
        finalBookNum = 2;
        PlayerPrefs.SetInt("MainFinalBookNum", 2);
    }
    public void FinalChoicedCancel()
    {
        finalBookNum = 3;
        PlayerPrefs.SetInt("MainFinalBookNum", 3);
    }

    /// <summary>
    /// Spends one point on attack. StatReset runs before the saves, so labels and the rank 1 bonus
    /// already reflect the new value. Example: statPoint 1, heroAtk 10 → 0 and 11, and statUp[2] is
    /// shown.
    /// </summary>
    public void AtkUpgrade()
    {
        statPoint -= 1;
        heroAtk += 1;
        StatReset();
        PlayerPrefs.SetInt("MainHeroAtk", heroAtk);
        PlayerPrefs.SetInt("MainStatPoint", statPoint);
        if (statPoint >= 1)
        {
            statUp[2].SetActive(false);
        }
        else if (statPoint == 0)
        {
            statUp[2].SetActive(true);
        }
    }

    /// <summary>
    /// Defence counterpart of AtkUpgrade; under rank 2 the StatReset call also raises GUserDef from
    /// the new heroDfn.
    /// </summary>
    public void DfnUpgrade()
    {
        statPoint -= 1;
        heroDfn += 1;
        StatReset();
        PlayerPrefs.SetInt("MainHeroDfn", heroDfn);
        PlayerPrefs.SetInt("MainStatPoint", statPoint);
        if (statPoint >= 1)
        {
            statUp[2].SetActive(false);
        }
        else if (statPoint == 0)
        {
            statUp[2].SetActive(true);
        }
    }

    /// <summary>
    /// The six SkillInformation handlers put one skill's description, in the current language, into
    /// skillInformation; a language index outside 0 to 3 leaves the label unchanged.
    /// </summary>
    public void SkillInformation01()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv3 ATK 80% 방어무시 공격. 분노 0.5";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv3 ATK 80% Dfn ignore atk. Rage 0.5";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv3 ATK 80% 防御無視攻撃　怒り0.5";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv3 ATK 80% 无视防御 攻击. 愤怒 0.5";
        }
    }

    public void SkillInformation02()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv5 DFN 200% 1턴 방어 업. 분노 1";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv5 DFN 200% 1 turn Dfn up. Rage 1";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv5 DFN 200% 1ターンの間防御アップ 怒り1";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv5 DFN 200% 1回 加强防御. 愤怒 1";
        }
    }

    public void SkillInformation03()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv10 ATK 130% 공격. 분노 1";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv 10 Power 130% Atk rage 1";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv10 攻撃力130%　攻撃 怒り1";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv10 ATK 130% 攻击. 愤怒 1";
        }
    }
    public void SkillInformation04()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv12 ATK 200% 1턴 공격 업. 분노 1";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv12 ATK 200% 1 turn Power up. rage 1";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv12 ATK 200% 1ターンの間攻撃アップ 怒り1";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv12 ATK 200% 1回 加强攻击. 愤怒 1";
        }
    }

    public void SkillInformation05()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv15 ATK 70% 만큼 에너지 회복. 분노 1";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv15 ATK Energy recovery by 100%. Rage 1";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv15 ATK 100%分のエネルギー回復 怒り1";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv15 回复 ATK 70% 的元气. 愤怒 1";
        }
    }

    public void SkillInformation06()
    {
        if (MainScene.instance.mLanguage == 0)
        {
            skillInformation.text = "Lv20 ATK 300% HP 10% 감소 공격. 분노 3";
        }
        else if (MainScene.instance.mLanguage == 1)
        {
            skillInformation.text = "Lv20 ATK 300% HP 10% reduction atk. Rage 3";
        }
        else if (MainScene.instance.mLanguage == 2)
        {
            skillInformation.text = "Lv20 ATK 300% HP 10%減少攻撃 怒り3";
        }
        else if (MainScene.instance.mLanguage == 3)
        {
            skillInformation.text = "Lv20 ATK 300% HP 10% 减少攻击. 愤怒 3";
        }
    }

    /// <summary>
    /// The three Controll buttons map left to 2, centre to 1 and right to 0, the values Start uses
    /// to pick gameControll[0], [1] or [2].
    /// </summary>
    public void ControllLeftBtn()
    {
        controllNum = 2;
        PlayerPrefs.SetInt("controllNum", 2);
    }

    public void ControllCenterBtn()
    {
        controllNum = 1;
        PlayerPrefs.SetInt("controllNum", 1);
    }

    public void ControllRightBtn()
    {
        controllNum = 0;
        PlayerPrefs.SetInt("controllNum", 0);
    }

    /// <summary>
    /// Prepares the avatar shop. An avatar's purchase overlay is hidden when it is owned or when at
    /// least 100 coins are on hand, and shown only when unowned with fewer than 100. The equipped
    /// markers follow GUserRank.
    /// </summary>
    public void DominateOpen()
    {
        if (blacksuitNum == 0)
        {
            if (GtempCoin >= 100)
            {
                avataDoBlock[0].SetActive(false);
            }
            else if (GtempCoin < 100)
            {
                avataDoBlock[0].SetActive(true);
            }
        }
        else if (blacksuitNum == 1)
        {
            avataDoBlock[0].SetActive(false);
        }

        if (darkKnightNum == 0)
        {
            if (GtempCoin >= 100)
            {
                avataDoBlock[1].SetActive(false);
            }
            else if (GtempCoin < 100)
            {
                avataDoBlock[1].SetActive(true);
            }
        }
        else if (darkKnightNum == 1)
        {
            avataDoBlock[1].SetActive(false);
        }

        rareMoney.text = "" + GtempCoin;

        if(GUserRank == 0)
        {
            avataChoiceBlock[0].SetActive(false);
            avataChoiceBlock[1].SetActive(false);
        }
        else if(GUserRank == 1)
        {
            avataChoiceBlock[0].SetActive(true);
            avataChoiceBlock[1].SetActive(false);
        }
        else if(GUserRank == 2)
        {
            avataChoiceBlock[0].SetActive(false);
            avataChoiceBlock[1].SetActive(true);
        }

    }

    /// <summary>
    /// Buying costs 100 coins and sets the ownership flag, in memory and saved, and the shop's coin
    /// label; with fewer than 100 coins it shows gcoinNotice instead.
    /// </summary>
    public void BlackTempNotice()
    {
        if (GtempCoin >= 100)
        {
            avataDoBlock[0].SetActive(false);
            GtempCoin -= 100;
            PlayerPrefs.SetInt("tempCoin", GtempCoin);
            PlayerPrefs.SetInt("mBlacksuitNum", 1);
            blacksuitNum = 1;
            rareMoney.text = "" + GtempCoin;
        }
        else if (GtempCoin < 100)
        {
            // Counts the coin notice as a second open layer, so the next Escape in Update takes
            // the btnBack == 2 path and hides it.
            BackBtn.instance.btnBack += 1;
            gcoinNotice.SetActive(true);
        }
    }

    /// <summary>
    /// Buys avatar 1 the same way BlackTempNotice buys avatar 0: 100 coins, ownership flag saved as
    /// "mDarkKnightNum", balance saved; with fewer coins it raises btnBack and shows the notice.
    /// </summary>
    public void DarkTempNotice()
    {
        if (GtempCoin >= 100)
        {
            avataDoBlock[1].SetActive(false);
            GtempCoin -= 100;
            PlayerPrefs.SetInt("tempCoin", GtempCoin);
            PlayerPrefs.SetInt("mDarkKnightNum", 1);
            darkKnightNum = 1;
            rareMoney.text = "" + GtempCoin;
        }
        else if (GtempCoin < 100)
        {
            BackBtn.instance.btnBack += 1;
            gcoinNotice.SetActive(true);
        }
    }

    /// <summary>
    /// Costs 20 coins, the price the game-over screen shows: clears the reset flag, sets gameStart
    /// back to 1 so the map loads the save, and saves the coins left.
    /// </summary>
    public void DependSavefile()
    {
        // With fewer than 20 coins nothing changes and nothing is saved.
        if (GtempCoin >= 20)
        {
            GtempCoin -= 20;
            PlayerPrefs.SetInt("tempCoin", GtempCoin);
            MainScene.instance.battleSaveReset = 0;
            PlayerPrefs.SetInt("battleSaveReset", MainScene.instance.battleSaveReset);
            MainScene.instance.gameStart = 1;
            PlayerPrefs.SetInt("gameStart", MainScene.instance.gameStart);
        }
    }

    /// <summary>
    /// Equips avatar rank 1. GUserDef is set to 0, so only one avatar bonus applies at a time.
    /// </summary>
    public void BlackSuitEquip()
    {
        // Only the rank is saved; GUserAtk and GUserDef stay in memory, and Start recomputes the
        // ranked bonus from stats on the next load.
        GUserRank = 1;
        PlayerPrefs.SetInt("userRank", GUserRank);
        GUserAtk = (int)Mathf.Round((heroAtk + weaponATK + armorATK + ringATK) * 0.3f);
        GUserDef = 0;
        totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
        totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
        heroAtkLabel.text = "" + totalAtk;
        heroDfnLabel.text = "" + totalDef;
        // Marks avatar 0 as equipped in the shop and switches the hero to sprite set 2 of 3.
        avataChoiceBlock[0].SetActive(true);
        avataChoiceBlock[1].SetActive(false);
        for(int i = 0; i < 20; i++)
        {
            HeroAvataAni1[i].SetActive(false);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni2[i].SetActive(true);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni3[i].SetActive(false);
        }
    }
    /// <summary>
    /// Equips avatar rank 2, the defence-side mirror of BlackSuitEquip. GUserAtk is set to 0.
    /// </summary>
    public void DarkKnightEquip()
    {
        // Example: heroDfn 3 + weaponDEF 4 + armorDEF 6 + ringDEF 0 = 13, 13 × 0.3 = 3.9 rounds to
        // 4, so totalDef is 17 while totalAtk loses any attack bonus.
        GUserRank = 2;
        PlayerPrefs.SetInt("userRank", GUserRank);
        GUserDef = (int)Mathf.Round((heroDfn + weaponDEF + armorDEF + ringDEF) * 0.3f);
        GUserAtk = 0;
        totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
        totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
        heroAtkLabel.text = "" + totalAtk;
        heroDfnLabel.text = "" + totalDef;
        avataChoiceBlock[0].SetActive(false);
        avataChoiceBlock[1].SetActive(true);
        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni1[i].SetActive(false);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni2[i].SetActive(false);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni3[i].SetActive(true);
        }
    }
    /// <summary>
    /// Removes both bonuses in memory and saves rank 0. On the next load Start's rank 0 path adds
    /// the saved "MainUserAtk" and "MainUserDef" values, which this method does not write.
    /// </summary>
    public void UnEquipAvata()
    {
        GUserRank = 0;
        PlayerPrefs.SetInt("userRank", GUserRank);
        GUserAtk = 0;
        GUserDef = 0;
        totalAtk = heroAtk + weaponATK + armorATK + ringATK + GUserAtk;
        totalDef = heroDfn + weaponDEF + armorDEF + ringDEF + GUserDef;
        heroAtkLabel.text = "" + totalAtk;
        heroDfnLabel.text = "" + totalDef;
        avataChoiceBlock[0].SetActive(false);
        avataChoiceBlock[1].SetActive(false);
        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni1[i].SetActive(true);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni2[i].SetActive(false);
        }

        for (int i = 0; i < 20; i++)
        {
            HeroAvataAni3[i].SetActive(false);
        }
    }

    /// <summary>
    /// Saves tutorial step 0; a new run sets it back to 1.
    /// </summary>
    public void TutoEnd()
    {
        tutorialNum = 0;
        PlayerPrefs.SetInt("MaintutoNum", tutorialNum);
    }

    /// <summary>
    /// BtnPlus and BtnMinus keep BackBtn.instance.btnBack in step with panels opened and closed by
    /// buttons, so Escape in Update closes the right layer.
    /// </summary>
    public void BtnPlus()
    {
        BackBtn.instance.btnBack += 1;
    }

    public void BtnMinus()
    {
        BackBtn.instance.btnBack -= 1;
    }

    /// <summary>
    /// Hides only NormalUI[0] and NormalUI[1]; nothing in this class shows them again.
    /// </summary>
    public void NormalUIOff()
    {
        NormalUI[0].SetActive(false); NormalUI[1].SetActive(false);
    }

    /// <summary>
    /// Opens a fixed external page with Application.OpenURL; the game keeps running underneath.
    /// </summary>
    public void GoogleReviewLink()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.EvbeTro.TheTowerOfLostGold");
    }

    /// <summary>
    /// Opens a second fixed external page the same way.
    /// </summary>
    public void MyHomepageLink()
    {
        Application.OpenURL("https://www.evbetro.com/");
    }

    void Update()
    {
        // The walk buttons move the hero one way while herowalkNum holds it, in scaled time.
        float step = walkSpeed * Time.deltaTime;
        // Translate defaults to the hero's local axes. At 60 frames a second each step is 3 × 1/60
        // = 0.05 units, so a held button covers one tile in a third of a second.
        if (herowalkNum == 1) Hero.transform.Translate(0, step, 0);
        else if (herowalkNum == 2) Hero.transform.Translate(0, -step, 0);
        else if (herowalkNum == 3) Hero.transform.Translate(step, 0, 0);
        else if (herowalkNum == 4) Hero.transform.Translate(-step, 0, 0);

        if (Input.GetKeyDown(KeyCode.Escape)) // 뒤로가기가 몇번?
        {
            // btnBack 0 or below means nothing is open: Escape opens the pause panel (index 10),
            // sets one layer and freezes time. Update keeps running at time scale 0, so the next
            // Escape still arrives.
            if (BackBtn.instance.btnBack <= 0)
            {
                BackBtn.instance.btnBack = 1;
                backBtnObj[10].SetActive(true);
                Pause();
            }
            else if (BackBtn.instance.btnBack == 1)
            {
                // With one layer open, Escape closes every first-layer panel (0 to 5, 10, 11) and
                // resumes time, whichever of them was the one open.
                BackBtn.instance.btnBack = 0;
                backBtnObj[0].SetActive(false);
                backBtnObj[1].SetActive(false);
                backBtnObj[2].SetActive(false);
                backBtnObj[3].SetActive(false);
                backBtnObj[4].SetActive(false);
                backBtnObj[5].SetActive(false);
                backBtnObj[11].SetActive(false); backBtnObj[10].SetActive(false);
                UnPause(); 
            }
            else if (BackBtn.instance.btnBack == 2)
            {
                // Two layers: Escape closes only the second-layer panels 6 to 9 and drops back to
                // one layer, keeping the pause state. Example: shop open (1), coin notice (2),
                // Escape → 1, Escape → 0. A count above 2 matches no branch, so Escape then does
                // nothing.
                BackBtn.instance.btnBack -= 1;
                backBtnObj[6].SetActive(false);
                backBtnObj[7].SetActive(false);
                backBtnObj[8].SetActive(false);
                backBtnObj[9].SetActive(false);
            }
        }
    }

}
