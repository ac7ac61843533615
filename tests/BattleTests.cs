/*
 * Drives whole battles through Play's command helpers, then checks the lines the start prints and
 * the labels, fields and PlayerPrefs values left behind. Each test builds its own Play, whose
 * constructor points PlayerPrefs at a fresh temporary file, resets Time.timeScale and seeds
 * UnityEngine.Random; its Dispose deletes that file, so the using statements are what clean up.
 * Most tests reach a battle with chained helpers such as NewGame, Dodge, FinishingWindow or
 * Battle. They then set fields on Play.Battler directly before the next command, so a branch is
 * reached without playing up to it. Printed output is matched by substring, so other lines may
 * surround the expected ones.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void TouchedMonsterStartsABattleWhoseTimeoutPicksAHand()
    {
        using var play = new Play();
        // Battle returns everything printed from the title through the first round's opening, so
        // the shown hand panel and the monster's starting HP label are found in one string.
        string opened = play.Battle();
        Assert.Contains("shown BattleManager.Rsp", opened);
        Assert.Contains("BattleManager.bMHpLabel = 20 / 20", opened);
        // No hand is clicked, so after 10.5 seconds the round's time has run out; the test accepts
        // any hand in the result trigger.
        string timedOut = play.Do("wait 10.5");
        Assert.Contains("trigger BattleManager.BattleR: ", timedOut);
        Assert.Contains("hidden BattleManager.Rsp", timedOut);
    }

    [Fact]
    public void FinishingInputsInAnOpenWindowFireTheAttackWhoseHitsLowerTheMonstersHp()
    {
        using var play = new Play();
        // FinishingWindow plays the scripted tutorial rounds up to the draw, leaving the finishing
        // skill's input panel open for Finish.
        play.FinishingWindow();
        Assert.True(Play.Shown("BattleManager.finalSkill"));
        // Finish clicks the three FinalSkillSum inputs in order and then lets 1.2 seconds pass,
        // which here is enough for the damage and HP label to print.
        string fired = play.Finish("1.2");
        Assert.Contains("trigger BattleManager: FinalAttack_01", fired);
        Assert.Contains("BattleManager.enemyDamNum1 = 8", fired);
        Assert.Contains("BattleManager.bMHpLabel = 4 / 20", fired);
    }

    [Fact]
    public void VolcanoReflectedByTheMonsterHitsTheHeroSixTimesOverWhileTheMonsterLives()
    {
        using (var play = new Play())
        {
            play.FinishingWindow();
            // These fields are set after the window opens and before the inputs, so the attack
            // that fires reads them. Skill type 1 is expected to trigger FinalAttack_02, and 500
            // HP keeps the monster alive so its reflect can land.
            Play.Battler.finalSkillTypeNum = 1;
            Play.Battler.MonsterReflect = 1;
            Play.Battler.EnemyHp = 500;
            string fired = play.Finish("10.2");
            Assert.Contains("trigger BattleManager: FinalAttack_02", fired);
            Assert.Contains("BattleManager.heroDamNum2 = 60", fired);
        }
        using (var play = new Play())
        {
            // The finishing attack kills the monster: its reflect comes to nothing.
            play.FinishingWindow();
            // Only the reflect flag is set, so the monster keeps its default HP, and the same
            // inputs end the battle before any reflected damage or game-over line.
            Play.Battler.MonsterReflect = 1;
            string won = play.Finish("10.2");
            Assert.Contains("shown BattleManager.resultObject", won);
            Assert.DoesNotContain("heroDamNum2", won);
            Assert.DoesNotContain("gameOver", won);
        }
    }

    [Fact]
    public void VictoryGivesRewardsAndALevelUpThenTheMapComesBack()
    {
        using var play = new Play();
        play.FinishingWindow();
        // Eight seconds after the inputs, the result screen has printed its victory sound, level
        // and gold.
        string won = play.Finish("8");
        Assert.Contains("sound SoundManager.myAudio: victorySnd", won);
        Assert.Contains("BattleManager.rLv = 2", won);
        Assert.Contains("BattleManager.rGold = 5", won);
        Assert.Contains("GameManager.statPointLabel = 5", won);
        // The experience label is read directly and is expected to show 0/80 once the level-up has
        // happened.
        Assert.Equal("0/80", Play.Label("GameManager.heroExpLabel"));
        // BattleOver is pressed in its own command so the map's music and UI lines are kept apart
        // from the battle's output.
        string map = play.Do("click BattleManager BattleOver");
        Assert.Contains("sound SoundManager.normalBg: nonBattleBg", map);
        Assert.Contains("shown GameManager.NormalUI[0..1]", map);
        Assert.False(Play.Shown("Monster0"));
    }

    [Fact]
    public void BossBattleAlwaysStartsAndItsEndPlaysTheBossMusic()
    {
        using var play = new Play();
        play.NewGame();
        play.Do("click BattleManager TutoCancel");
        // A defence of 50 is set, above the 10 that DoorTests shows stops an ordinary touch from
        // starting a fight, so BossBattleSet alone must open this battle.
        Play.Script<MonsterManager>("Monster0").MonsterDfn = 50;
        // LastBossNum marks this as the last boss; ending it is expected to open the event dialog
        // and keep the boss music in place of the normal map music.
        EventFloorManager.instance.LastBossNum = 1;
        Assert.Contains("shown BattleManager.Rsp", play.Do("click Monster0 BossBattleSet", "wait 1.5"));
        string over = play.Do("click BattleManager BattleOver");
        Assert.Contains("shown EventFloorManager.eventDialog", over);
        Assert.Contains("sound SoundManager.normalBg: BossBgm", over);
        Assert.DoesNotContain("nonBattleBg", over);
    }

    [Fact]
    public void BattleSpeedSetsTimeAndPitchTogether()
    {
        using var play = new Play();
        play.Battle();
        // The audio source is found by its printed name so its pitch can be compared with
        // Time.timeScale after each speed button.
        var audio = Play.Script<AudioSource>("SoundManager.myAudio");
        play.Do("click BattleManager SpeedX2");
        // SpeedX2 is expected to set both values to 1.4, not 2, and SpeedX1 to put both back to 1.
        Assert.Equal((1.4f, 1.4f), (Time.timeScale, audio.pitch));
        play.Do("click BattleManager SpeedX1");
        Assert.Equal((1f, 1f), (Time.timeScale, audio.pitch));
    }

    [Fact]
    public void DefeatCountsDownAndTwentyCoinsSaveTheSaveFile()
    {
        using var play = new Play();
        // The coins are set before NewGame, so they are in the PlayerPrefs file the game reads: 30
        // coins minus the 20 paid by DependSavefile leaves the 10 checked below.
        PlayerPrefs.SetInt("tempCoin", 30);
        play.NewGame();
        play.Dodge();
        // Zeroing the hero's HP just before the dodge's Miss makes that miss the fatal blow.
        GameManager.instance.heroHp = 0;
        string lost = play.Do("touch ChamHand Miss", "wait 1");
        Assert.Contains("shown BattleManager.gameOver", lost);
        Assert.Contains("BattleManager.goLabel4 = -20", lost);
        // The game-over screen is expected to set battleSaveReset to 1, which DependSavefile must
        // then clear while setting gameStart.
        Assert.Equal(1, PlayerPrefs.GetInt("battleSaveReset"));
        play.Do("click GameManager DependSavefile");
        Assert.Equal((0, 1, 10), (PlayerPrefs.GetInt("battleSaveReset"), PlayerPrefs.GetInt("gameStart"), PlayerPrefs.GetInt("tempCoin")));
        // Twelve more seconds let the countdown reach 0, after which the black game-over cover is
        // shown.
        string end = play.Do("wait 12");
        Assert.Contains("BattleManager.countNum = 0", end);
        Assert.Contains("shown BattleManager.gameOverBlack", end);
    }
}

public class ChamTests
{
    [Fact]
    public void MissAfterTheMonstersLastHpBringsVictoryOverTheMonsterFought()
    {
        using var play = new Play();
        // English is chosen on the title first, so the hero's dialog label can be compared with
        // English text.
        play.Do("load MainTitle", "click MainScene SetEnglish");
        play.NewGame(floor: 1);
        // Monster3 on floor 1 is fought, so the dead trigger must land on its own slot,
        // EnemyNumB[3].
        play.Dodge("Monster3");
        Play.Battler.EnemyHp = 0;
        string shown = play.Do("touch ChamHand Miss", "wait 1");
        Assert.Contains("shown MissLabel", shown);
        Assert.Contains("trigger BattleManager.EnemyNumB[3]: Dead", shown);
        Assert.Contains("shown BattleManager.resultObject", shown);
        Assert.Equal("What should I show?", Play.Label("BattleManager.heroDialog"));
    }

    [Fact]
    public void MissLeavesTheNextTurnItsWholeTime()
    {
        using var play = new Play();
        play.NewGame();
        play.Dodge();
        play.Do("click BattleManager TutoCancel");
        // The dodge screen has been open for 27 of the fail timer's 30 seconds.
        Play.Battler.CCCTimeFail_Delay = 3f;
        play.Do("touch ChamHand Miss", "wait 5");
        // After 5 seconds the next round's timer must still hold between 5 and 5.5 seconds, no
        // matter how little the fail timer had left.
        Assert.InRange(Play.Battler.RSPTime_Delay, 5f, 5.5f);
    }
}

public class RoundTests
{
    [Fact]
    public void DrawWithTheSkillTypeCastsTheChosenSkill()
    {
        using var play = new Play();
        // SkillDraw returns only the draw round's output, dropping what the earlier tutorial
        // rounds printed.
        string drawn = play.SkillDraw("HeroSkillNum2");
        Assert.Contains("trigger BattleManager.BattleR: PaperDraw", drawn);
        Assert.Contains("trigger BattleManager: Defend", drawn);
        Assert.Contains("shown BattleManager.SkillIcon[0]", drawn);
        Assert.Contains("BattleManager.bHeroDfnLabel = 6", drawn);
    }

    [Fact]
    public void WonHandOpensTheStrikeWhoseTimeoutPicksADirectionAndWhoseHandHits()
    {
        // With this seed the monster's line is 2 and scissors win.
        using var play = new Play(seed: 2);
        play.Battle();
        // The 1.6-second wait lets the hand's result and the strike screen that follows it print.
        string opened = play.Do("click BattleManager SissorChoice", "wait 1.6");
        Assert.Contains("trigger BattleManager.BattleR: SissorWin", opened);
        Assert.Contains("shown ChamHand", opened);
        // Another 5.1 seconds with no direction chosen is expected to hide the direction buttons.
        Assert.Contains("hidden BattleManager.ChamChoiceBtn", play.Do("wait 5.1"));
        string hit = play.Do("touch ChamHand BEnemy", "wait 0.1");
        Assert.Contains("trigger BattleManager: Rock", hit);
        Assert.Contains("BattleManager.bMHpLabel = 12 / 20", hit);
    }

    [Fact]
    public void RockDrawnStrikesTheMonster()
    {
        // With this seed the monster's line is 2 and rock draws.
        using var play = new Play(seed: 3);
        play.Battle();
        // Rock against the monster's line of 2 draws, and the draw must strike at once, closing
        // the hand panel and leaving 12 of 20 HP.
        string drawn = play.Do("click BattleManager RockChoice", "wait 1.1");
        Assert.Contains("trigger BattleManager.BattleR: RockDraw", drawn);
        Assert.Contains("hidden BattleManager.Rsp", drawn);
        Assert.Contains("BattleManager.bMHpLabel = 12 / 20", drawn);
    }

    [Fact]
    public void HealSkillStopsAtFullHp()
    {
        using var play = new Play();
        string healed = play.SkillDraw("HeroSkillNum5");
        Assert.Contains("trigger BattleManager: Heal", healed);
        Assert.Contains("BattleManager.bHeroHpLabel = 50 / 50", healed);
    }

    [Fact]
    public void MonstersFinishingAttackHitsThenOpensOneRound()
    {
        // With this seed scissors draw and the monster, its gauge full, picks its finishing attack.
        using var play = new Play(seed: 4);
        play.Battle();
        // A full skill gauge of 10 is what lets the monster pick its finishing attack on this
        // seed's draw.
        Play.Battler.f_MskillGage = 10f;
        // The round count is read first, so the test can check that exactly one more round opened
        // after the hit.
        int rounds = Play.Battler.FirstRSPNum;
        string chosen = play.Do("click BattleManager SissorChoice", "wait 4.1");
        Assert.Contains("trigger BattleManager.EnemyNumB[0]: FinalAttack", chosen);
        // At 4.1 seconds the finishing attack has been chosen but no round is open yet; the round
        // opens after the hit, within the next half second.
        Assert.DoesNotContain("shown BattleManager.Rsp", chosen);
        string hit = play.Do("wait 0.5");
        Assert.Contains("BattleManager.heroDamNum = 12", hit);
        Assert.Contains("shown BattleManager.Rsp", hit);
        Assert.Equal(rounds + 1, Play.Battler.FirstRSPNum);
    }

    [Fact]
    public void EnemysTurnHitsTheHeroAndTheNextRoundOpens()
    {
        using var play = new Play();
        play.NewGame();
        play.Dodge();
        // ChamLeft then a touch on BHero must show the first back-dodge image and let the monster
        // take 2 of the hero's 50 HP.
        string hit = play.Do("click BattleManager ChamLeft", "touch ChamHand BHero");
        Assert.Contains("shown BattleManager.HeroBackChamFirst[1]", hit);
        Assert.Contains("trigger BattleManager.EnemyNumB[0]: Attack", hit);
        Assert.Contains("BattleManager.bHeroHpLabel = 48 / 50", hit);
        Assert.Contains("shown BattleManager.Rsp", play.Do("wait 1.3"));
    }
}

public class FinishingSkillTests
{
    [Fact]
    public void HealBookHealsTheHeroFully()
    {
        using var play = new Play();
        play.FinishingWindow();
        // Skill type 2 selects the heal book, which is expected to trigger FinalAttack_03.
        Play.Battler.finalSkillTypeNum = 2;
        string healed = play.Finish("3.2");
        Assert.Contains("trigger BattleManager: FinalAttack_03", healed);
        Assert.Contains("BattleManager.heroFinalHealNum = 4", healed);
        Assert.Contains("BattleManager.bHeroHpLabel = 50 / 50", healed);
    }

    [Fact]
    public void WindowTimesOutIntoAMissAndCostsTheGauge()
    {
        using var play = new Play();
        play.FinishingWindow();
        // TutoCancel closes the tutorial, so the window runs out on its own timer.
        play.Do("click BattleManager TutoCancel");
        // Only the first of the three inputs is given, so 5.2 seconds later the window has timed
        // out.
        string missed = play.Do("click BattleManager FinalSkillSum1", "wait 5.2");
        Assert.Contains("shown MissLabel", missed);
        Assert.Contains("hidden BattleManager.finalSkill", missed);
        // After the miss, the finishing gauge is expected to be left at 4.
        Assert.Equal(4f, Play.Battler.f_skillGage);
    }

    [Fact]
    public void TutorialBattleIsScripted()
    {
        using var play = new Play();
        // Every tutorial line and rune checked below comes from the output of FinishingWindow's
        // fixed clicks and waits.
        string played = play.FinishingWindow();
        Assert.Contains("trigger BattleManager.BattleR: SissorLose", played);
        Assert.Contains("shown BattleManager.tutoObj[11]", played);
        Assert.Contains("trigger BattleManager.BattleR: PaperDraw", played);
        Assert.Contains("shown BattleManager.tutoLabel[10]", played);
        Assert.Contains("trigger BattleManager.BattleR: SissorDraw", played);
        Assert.Contains("shown BattleManager.tutoLabel[12]", played);
        Assert.Contains("shown BattleManager.runeRand[0]", played);
    }
}
