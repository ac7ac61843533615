using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void ChosenLanguageShowsOnEveryStart()
    {
        using var play = new Play();
        play.Do("load MainTitle", "click MainScene SetEnglish");
        Assert.Contains("MainScene.mLangLabel[3] = NEW START", play.Do("load MainTitle"));
    }
}
