/*
 * Drives the title screen: Start restores saved flags, per-object life arrays and, when a save
 * exists, the hero's stats for the load preview, then applies the stored language. Button handlers
 * start a new game, continue a save or switch language, writing each choice to PlayerPrefs for
 * later scenes to read. Update closes panels on Escape, using BackBtn.instance.btnBack as a depth
 * counter that BtnPlus and BtnMinus raise and lower. Other scripts reach the life arrays and
 * stageFloor through the static instance.
 */
using UnityEngine;

public class MainScene : MonoBehaviour {
	
	/// <summary>
	/// Set by the first Awake to run; later copies leave it unchanged.
	/// </summary>
	public static MainScene instance;
	
	public GameObject translateObj;
	/// <summary>
	/// Stored as 0 until the language picker has been shown once, then 1.
	/// </summary>
	public int firstTransObj;
	
	public int gameStart;
	public int resetAllStat;
	public int stageFloor;
	/// <summary>
	/// Becomes 1 after GameModeNormal and 2 after GameModeHard.
	/// </summary>
	public int gameModeNum;
	
	/// <summary>
	/// 0 means there is no save to continue; 1 or more lets Start load the hero stats and hide
	/// loadBlock.
	/// </summary>
	public int saveFile;
	public int donationNum;
	
	public GameObject loadBlock;
	public GameObject newStart;
	public GameObject loadGame;
	public GameObject noticeGame;
	public GameObject gameExit;
	public GameObject TransUI;
	public GameObject[] back3Btn;
	
	public int languageNum;
	public UILabel[] menuBtn;
	
	public UILabel[] newStartLabel;
	public UILabel[] LoadLabel;
	public UILabel[] noticeLabel;
	public UILabel[] gameOverLabel;
	
	public UILabel lvLabel;
	public UILabel hpLabel;
	public UILabel expLabel;
	
	public UISprite heroHpbar;
	public UISprite heroExpbar;
	
	public int MainHeroLv;
	public int MainHeroHp;
	public int MainHeroExp;
	public int MainHeroAtk;
	public int MainHeroDfn;
	public int MainGold;
	
	public int MainNormalKey;
	public int MainRareKey;
	public int MainUniqeKey;
	public int MainStatPoint;
	public int MainEventKey;
	
	public int MainFullHp;
	public int MainFullExp;
	public UILabel floorNameLabel;
	public UILabel floorNameLabelBack;
	
	public int MainWeaponATK;
	public int MainWeaponDEF;
	public int MainArmorATK;
	public int MainArmorDEF;
	public int MainRingATK;
	public int MainRingDEF;
	
	public int MainFinalBookNum;
	public int MainArmorNum;
	public int MainWeaponNum;
	public int MainRingNum;
	
	public int MainFinalskillOn;
	public int MainVolSKillOn;
	public int MainBSkillOn;
	
	public int MainUserAtk;
	public int MainUserDef;
	
	/// <summary>
	/// Value written under the MapNumLoding key: GameModeNormal sets it to Gate, GameLoadBtn to the
	/// mapName read in Start.
	/// </summary>
	public string MapNumLoding;

	public string mapName;

	public int heroSaveMapPostion;
	public int heroSaveTempNum;
    
	public UILabel MaintimerLabel;
    
	/// <summary>
	/// When 1, Start skips loading the save and shows loadBlock, and NewGameChoice opens newStart
	/// directly.
	/// </summary>
	public int battleSaveReset;
    
	public float TestNumber;
    
    /// <summary>
    /// Each entry is read from PlayerPrefsElite under the array name plus its index, e.g.
    /// monlife[3]; the lengths set in the inspector decide how many keys are read and, in
    /// GameModeNormal, deleted.
    /// </summary>
    public int[] monlife;
	public int[] locklife;
	public int[] itemlife;
    
	public int userRank;
	
	public int[] finalBooklife;
	
	public int tempCoin;

	public int mBlacksuitNum;
	public int mDarkKnightNum;
    
	public int MaintutoNum;
	
	public int mLanguage;
	public UILabel[] mLangLabel;
	
	/// <summary>
	/// Start and GameModeNormal use indices 0 to 3, so the array needs at least four entries.
	/// </summary>
	public int[] MainLockNum;
	public int[] MainEventLifeNum;
	
	public int leaderTime;

	public int reviewNum;
	
    void Awake()
    {
        if (instance == null)
            instance = this;
    }
	
	void Start () {
        
		firstTransObj  = PlayerPrefs.GetInt("firstTransObj");

        for(int i = 0; i < monlife.Length; i++)
        {
            monlife[i] = PlayerPrefsElite.GetInt("monlife[" + i + "]");
        }
		for(int i = 0; i < itemlife.Length; i++)
        {
            itemlife[i] = PlayerPrefsElite.GetInt("itemlife[" + i + "]");
        }
		for(int i = 0; i < locklife.Length; i++)
        {
            locklife[i] = PlayerPrefsElite.GetInt("locklife[" + i + "]");
        }
		for(int i = 0; i < finalBooklife.Length; i++)
        {
            finalBooklife[i] = PlayerPrefsElite.GetInt("finalBooklife[" + i + "]");
        }
		for(int i = 0; i < MainEventLifeNum.Length; i++)
        {
            MainEventLifeNum[i] = PlayerPrefsElite.GetInt("MainEventLifeNum[" + i + "]");
        }
		
		mBlacksuitNum = PlayerPrefs.GetInt("mBlacksuitNum");
		mDarkKnightNum  = PlayerPrefs.GetInt("mDarkKnightNum");
		
        MaintutoNum  = PlayerPrefs.GetInt("MaintutoNum");
        heroSaveTempNum  = PlayerPrefs.GetInt("heroSaveTempNum");
		heroSaveMapPostion  = PlayerPrefs.GetInt("heroSaveMapPostion");
		
		gameModeNum  = PlayerPrefs.GetInt("gameModeNum");
		gameStart  = PlayerPrefs.GetInt("gameStart");
		
        battleSaveReset  = PlayerPrefs.GetInt("battleSaveReset");
		
		saveFile  = PlayerPrefs.GetInt("saveFile");
		tempCoin  = PlayerPrefs.GetInt("tempCoin");
        leaderTime = PlayerPrefs.GetInt("leaderTime");
        mLanguage = PlayerPrefs.GetInt("mLanguage");
		
		// Read on every start, whether or not a save exists.
		MainLockNum[0] = PlayerPrefs.GetInt("MainLockNum[0]");
		MainLockNum[1] = PlayerPrefs.GetInt("MainLockNum[1]");
		MainLockNum[2] = PlayerPrefs.GetInt("MainLockNum[2]");
		MainLockNum[3] = PlayerPrefs.GetInt("MainLockNum[3]");
		
		reviewNum = PlayerPrefs.GetInt("reviewNum");

		// Chooses the load preview: with battleSaveReset 1, or with battleSaveReset 0 and saveFile
		// 0, loadBlock is shown; only battleSaveReset 0 with saveFile 1 or more loads the stats
		// and hides it.
		if (battleSaveReset == 0) {
			
			if (saveFile == 0) { 
			
				loadBlock.SetActive(true);
				
			}
			else if (saveFile >= 1) { 
		
				MainHeroLv = PlayerPrefs.GetInt("MainHeroLv");
				MainHeroHp = PlayerPrefs.GetInt("MainHeroHp");
				MainHeroExp = PlayerPrefs.GetInt("MainHeroExp");	
				MainHeroAtk = PlayerPrefs.GetInt("MainHeroAtk");
				MainHeroDfn = PlayerPrefs.GetInt("MainHeroDfn");
				MainGold = PlayerPrefs.GetInt("MainGold");
				MainNormalKey = PlayerPrefs.GetInt("MainNormalKey");
				MainRareKey = PlayerPrefs.GetInt("MainRareKey");
				MainUniqeKey = PlayerPrefs.GetInt("MainUniqeKey");
				MainEventKey = PlayerPrefs.GetInt("MainEventKey");
				
				MainFullHp = PlayerPrefs.GetInt("MainFullHp");
				MainFullExp = PlayerPrefs.GetInt("MainFullExp");
				// The saved map name is read from the MapNumLoding key into mapName; GameLoadBtn
				// writes it back under the same key.
				mapName  = PlayerPrefs.GetString("MapNumLoding");
				
				loadBlock.SetActive(false);
			
				//스텟창에서 보이는 무기,방어구
				MainWeaponATK = PlayerPrefs.GetInt("MainWeaponATK");
				MainWeaponDEF = PlayerPrefs.GetInt("MainWeaponDEF");
				MainArmorATK = PlayerPrefs.GetInt("MainArmorATK");
				MainArmorDEF = PlayerPrefs.GetInt("MainArmorDEF");
				MainRingATK = PlayerPrefs.GetInt("MainRingATK");
				MainRingDEF = PlayerPrefs.GetInt("MainRingDEF");
				
				MainStatPoint = PlayerPrefs.GetInt("MainStatPoint");
				//레벨업한 무기 레벨 
				MainWeaponNum = PlayerPrefs.GetInt("MainWeaponNum");
				MainArmorNum = PlayerPrefs.GetInt("MainArmorNum");
				MainRingNum = PlayerPrefs.GetInt("MainRingNum");
				
				MainFinalBookNum = PlayerPrefs.GetInt("MainFinalBookNum");
				MainFinalskillOn = PlayerPrefs.GetInt("MainFinalskillOn");
				MainVolSKillOn = PlayerPrefs.GetInt("MainVolSKillOn");
				MainBSkillOn = PlayerPrefs.GetInt("MainBSkillOn");
				
				
				MainLockNum[0] = PlayerPrefs.GetInt("MainLockNum[0]");
				MainLockNum[1] = PlayerPrefs.GetInt("MainLockNum[1]");
				MainLockNum[2] = PlayerPrefs.GetInt("MainLockNum[2]");
				MainLockNum[3] = PlayerPrefs.GetInt("MainLockNum[3]");
				
				MainUserAtk = PlayerPrefs.GetInt("MainUserAtk");
				MainUserDef = PlayerPrefs.GetInt("MainUserDef");
			}
		}
		else if (battleSaveReset == 1) {
			loadBlock.SetActive(true);
		}
		
		// Shows the language picker once, on the first run only, and stores the flag before
		// showing it. The stored language applies on every start.
		if (firstTransObj == 0) {
			firstTransObj = 1;
			PlayerPrefs.SetInt("firstTransObj", firstTransObj);
			translateObj.SetActive(true);
		}
		ShowTranslate();
	}
	
	public void TestTans () {
		
	}

	/// <summary>
	/// With a save present (battleSaveReset 0, saveFile 1 or more) the notice panel opens first and
	/// NewGameNotice then opens newStart; otherwise newStart opens at once.
	/// </summary>
	public void NewGameChoice()
	{
		if (battleSaveReset == 0) {
			if (saveFile == 0) { 
				newStart.SetActive (true);
			} 
			else if (saveFile >= 1) {
				noticeGame.SetActive(true);
			}
		}
		else if (battleSaveReset == 1) {
				newStart.SetActive (true);
		}
	}
	/// <summary>
	/// Does nothing when battleSaveReset is 1; in that case NewGameChoice has already opened
	/// newStart.
	/// </summary>
	public void NewGameNotice()
	{
		if (battleSaveReset == 0) {
				newStart.SetActive (true);
		}
	}

	/// <summary>
	/// Continues the save: stores the map read in Start, clears battleSaveReset and keeps the saved
	/// position, with heroSaveTempNum 0 where a new game stores 1.
	/// </summary>
	public void GameLoadBtn()
	{
		MapNumLoding = mapName; 
		PlayerPrefs.SetString("MapNumLoding", MapNumLoding);
		
		battleSaveReset = 0;
		PlayerPrefs.SetInt("battleSaveReset", battleSaveReset);
		
		PlayerPrefs.SetInt("heroSaveMapPostion", heroSaveMapPostion);
		PlayerPrefs.SetInt("heroSaveTempNum", 0);
	}
	/// <summary>
	/// Starts a new normal game by resetting the stored progress: the four lock counters, mode 1,
	/// map Gate, floor 0, time 0, position 0, and the life keys for monsters, items, locks, final
	/// books and events. The life keys are removed from storage only; the in-memory arrays keep
	/// their values.
	/// </summary>
	public void GameModeNormal()
	{
		MainLockNum[0] = 0;
		PlayerPrefs.SetInt("MainLockNum[0]", 0);
		
		MainLockNum[1] = 0;
		PlayerPrefs.SetInt("MainLockNum[1]", 0);
		
		MainLockNum[2] = 0;
		PlayerPrefs.SetInt("MainLockNum[2]", 0);
		
		MainLockNum[3] = 0;
		PlayerPrefs.SetInt("MainLockNum[3]", 0);
		
		MaintutoNum = 1;
		PlayerPrefs.SetInt("MaintutoNum", 1);
		
		gameModeNum = 1;
		PlayerPrefs.SetInt("gameModeNum", 1);
		
		gameStart = 0;
		PlayerPrefs.SetInt("gameStart", gameStart);
		
		MapNumLoding = "Gate";
		PlayerPrefs.SetString("MapNumLoding", MapNumLoding);
		
		battleSaveReset = 0;
		PlayerPrefs.SetInt("battleSaveReset", battleSaveReset);
		
		PlayerPrefs.SetInt("saveFile", 0);
		PlayerPrefs.SetInt("stageFloor", 0);
		saveFile = 0;
		PlayerPrefs.SetInt("saveFile", 0);
		
		PlayerPrefs.SetFloat("time", 0);
		
        heroSaveMapPostion = 0;
		PlayerPrefs.SetInt("heroSaveMapPostion", heroSaveMapPostion);
		
		PlayerPrefs.SetInt("heroSaveTempNum", 1);
		
		// Loop bounds come from the current array lengths, so only keys with indices below them
		// are deleted.
		for(int i = 0; i < instance.monlife.Length; i++)
        {
            PlayerPrefsElite.DeleteKey("monlife[" + i + "]");
        } 
		for(int i = 0; i < instance.itemlife.Length; i++)
        {
            PlayerPrefsElite.DeleteKey("itemlife[" + i + "]");
        } 
		for(int i = 0; i < instance.locklife.Length; i++)
        {
            PlayerPrefsElite.DeleteKey("locklife[" + i + "]");
        } 
		for(int i = 0; i < finalBooklife.Length; i++)
        {
            PlayerPrefsElite.DeleteKey("finalBooklife[" + i + "]");
        }
		for(int i = 0; i < MainEventLifeNum.Length; i++)
        {
            PlayerPrefsElite.DeleteKey("MainEventLifeNum[" + i + "]");
        }
		PlayerPrefs.SetInt("reviewNum",0);
	}
	
	/// <summary>
	/// Sets only the mode and gameStart; lock counters, map and life keys stay as stored.
	/// </summary>
	public void GameModeHard()
	{
		gameModeNum = 2;
		PlayerPrefs.SetInt("gameModeNum", 2);
		
		gameStart = 0;
		PlayerPrefs.SetInt("gameStart", gameStart);
	}
	
	public void GameQuit()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Called as panels open and close; Update reads the count to decide what Escape closes.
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
	/// Fills the load preview; stageFloor is read from PlayerPrefs here, not in Start. The bars
	/// take current over full, e.g. 30 HP of 120 gives a fill of 0.25, and TestNumber keeps that HP
	/// ratio.
	/// </summary>
	public void ShowLoadInfo () {
		
		stageFloor = PlayerPrefs.GetInt("stageFloor");
		
		floorNameLabel.text = "" + stageFloor;
	
		lvLabel.text = "" + MainHeroLv;
		hpLabel.text = MainHeroHp + " / " + MainFullHp;
		expLabel.text = MainHeroExp + " / " + MainFullExp;
		
		float hpPercent = (float)MainHeroHp / MainFullHp;
		float expPercent = (float)MainHeroExp / MainFullExp;
		
		TestNumber = hpPercent;
		
		heroHpbar.fillAmount = hpPercent;
		heroExpbar.fillAmount = expPercent;
		
	}
	
	/// <summary>
	/// Each SetX stores its index in mLanguage and sets the same seven labels, so mLangLabel needs
	/// at least seven entries; indices 0 to 3 must match the branches in ShowTranslate.
	/// </summary>
	public void SetKorean () {
		mLanguage = 0;
		PlayerPrefs.SetInt("mLanguage", 0);
		
		mLangLabel[0].text = "언어선택";
		mLangLabel[1].text = "개발자의 언어입니다!\n재미있게 즐겨주세요!";
		mLangLabel[2].text = "확인";
		
		// Labels 4 and 6 get the same text.
		mLangLabel[3].text = "새로운 시작";
		mLangLabel[4].text = "불러오기";
		mLangLabel[5].text = "PVP 랭킹전(예정)";
		
		mLangLabel[6].text = "불러오기";
	}
	
	public void SetEnglish () {
		mLanguage = 1;
		PlayerPrefs.SetInt("mLanguage", 1);
		
		mLangLabel[0].text = "Select language";
		mLangLabel[1].text = "This is the developer's language!\nI hope you enjoy the game! ";
		mLangLabel[2].text = "Ok";
		
		mLangLabel[3].text = "NEW START";
		mLangLabel[4].text = "LOAD";
		mLangLabel[5].text = "PVP RANKING(X)";
		
		mLangLabel[6].text = "LOAD";
	}
	
	public void SetJapaness () {
		mLanguage = 2;
		PlayerPrefs.SetInt("mLanguage", 2);
		
		mLangLabel[0].text = "言語選択";
		mLangLabel[1].text = "すでに翻訳済みです！ ぜひゲームをお楽しみください！";
		mLangLabel[2].text = "確認";
		
		mLangLabel[3].text = "はじめから";
		mLangLabel[4].text = "続きから";
		mLangLabel[5].text = "PVP RANKING(X)";
		
		mLangLabel[6].text = "続きから";
	}
	
	public void SetChiness () {
		mLanguage = 3;
		PlayerPrefs.SetInt("mLanguage", 3);
		
		mLangLabel[0].text = "选择语言";
		mLangLabel[1].text = "开发者的语言！请玩的开心！";
		mLangLabel[2].text = "确认";
		
		mLangLabel[3].text = "开始游戏";
		mLangLabel[4].text = "读取进度";
		mLangLabel[5].text = "PVP RANKING(X)";
		
		mLangLabel[6].text = "读取进度";
	}
	
	/// <summary>
	/// Reapplies the stored language without saving it; a value outside 0 to 3 leaves the labels as
	/// they are.
	/// </summary>
	public void ShowTranslate () {
		if (mLanguage == 0) {
			mLangLabel[0].text = "언어선택";
			mLangLabel[1].text = "개발자의 언어입니다!\n재미있게 즐겨주세요!";
			mLangLabel[2].text = "확인";
			
			mLangLabel[3].text = "새로운 시작";
			mLangLabel[4].text = "불러오기";
			mLangLabel[5].text = "PVP 랭킹전(예정)";
			
			mLangLabel[6].text = "불러오기";
		}
		else if (mLanguage == 1) {
			mLangLabel[0].text = "Select language";
			mLangLabel[1].text = "This is the developer's language!\nI hope you enjoy the game! ";
			mLangLabel[2].text = "Ok";
			
			mLangLabel[3].text = "NEW START";
			mLangLabel[4].text = "LOAD";
			mLangLabel[5].text = "PVP RANKING(X)";
			
			mLangLabel[6].text = "LOAD";
		}
		else if (mLanguage == 2) {
			mLangLabel[0].text = "言語選択";
			mLangLabel[1].text = "すでに翻訳済みです！ ぜひゲームをお楽しみください！";
			mLangLabel[2].text = "確認";
			
			mLangLabel[3].text = "はじめから";
			mLangLabel[4].text = "続きから";
			mLangLabel[5].text = "PVP RANKING(X)";
			
			mLangLabel[6].text = "続きから";
			
		}
		else if (mLanguage == 3) {
			mLangLabel[0].text = "选择语言";
			mLangLabel[1].text = "开发者的语言！请玩的开心！";
			mLangLabel[2].text = "确认";
			
			mLangLabel[3].text = "开始游戏";
			mLangLabel[4].text = "读取进度";
			mLangLabel[5].text = "PVP RANKING(X)";
			
			mLangLabel[6].text = "读取进度";
		}
	}
	
    void Update()
    {
		// btnBack tracks how deep the open panels are: 0 or less opens the exit prompt, 1 closes
		// every top-level panel, 2 steps back one level by closing back3Btn[0]; higher values
		// ignore Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (BackBtn.instance.btnBack <= 0) { 
				BackBtn.instance.btnBack = 1;
				gameExit.SetActive(true);
			}
			else if (BackBtn.instance.btnBack == 1)
            {
                BackBtn.instance.btnBack = 0;
                newStart.SetActive(false);
				loadGame.SetActive(false);
				noticeGame.SetActive(false);
				gameExit.SetActive(false);
				TransUI.SetActive(false);
            }
			else if (BackBtn.instance.btnBack == 2)
            {
                BackBtn.instance.btnBack -= 1;
                back3Btn[0].SetActive(false);
            }
		}
	}
}
