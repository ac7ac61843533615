using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void TouchedMonsterStartsABattleWhoseTimeoutPicksAHand()
    {
        using var play = new Play();
        string opened = play.Battle();
        Assert.Contains("shown BattleManager.Rsp", opened);
        Assert.Contains("BattleManager.bMHpLabel = 20 / 20", opened);
        string timedOut = play.Do("wait 10.5");
        Assert.Contains("trigger BattleManager.BattleR: ", timedOut);
        Assert.Contains("hidden BattleManager.Rsp", timedOut);
    }

    [Fact]
    public void FinishingInputsInAnOpenWindowFireTheAttackWhoseHitsLowerTheMonstersHp()
    {
        using var play = new Play();
        play.NewGame();
        // The tutorial's scripted rounds lead to a draw with the finishing skill's window open.
        play.Do("touch Monster0 Hero", "wait 2", "click BattleManager SissorChoice", "wait 2",
            "click BattleManager ChamRight", "touch ChamHand BHero", "wait 3", "click BattleManager PaperChoice", "wait 6",
            "click BattleManager AtkTypeNum3", "click BattleManager SissorChoice", "wait 2");
        Assert.True(Play.Shown("BattleManager.finalSkill"));
        string fired = play.Do("click BattleManager FinalSkillSum1", "click BattleManager FinalSkillSum2",
            "click BattleManager FinalSkillSum3", "wait 1.2");
        Assert.Contains("trigger BattleManager: FinalAttack_01", fired);
        Assert.Contains("BattleManager.enemyDamNum1 = 8", fired);
        Assert.Contains("BattleManager.bMHpLabel = 4 / 20", fired);
    }
}
