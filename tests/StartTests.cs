/*
 * Runs a scripted command stream through Program.Run and checks the printed transcript. Each
 * command is echoed after "> " and followed by what changed. Unknown objects, methods and commands
 * each get an error line, and output stops at the game's quit.
 */
using System.IO;
using Example;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartPrintsWhatChangedAnswersBadCommandsAndEndsOnTheGamesQuit()
    {
        using var play = new Play();
        var output = new StringWriter();
        Program.Run(new StringReader("click MainScene SetEnglish\nclick Nobody Hello\nclick MainScene Hello\njump\n" +
            "click MainScene GameQuit\nclick MainScene SetKorean\n"), output);
        string printed = output.ToString();
        Assert.StartsWith("shown MainScene.translateObj", printed);
        Assert.Contains("> click MainScene SetEnglish\nMainScene.mLangLabel[0] = Select language\n", printed);
        Assert.Contains("no object named Nobody", printed);
        Assert.Contains("MainScene has no method Hello", printed);
        Assert.Contains("unknown command: jump", printed);
        // Nothing is printed after quit, so the trailing SetKorean line produces no output.
        Assert.EndsWith("> click MainScene GameQuit\nquit\n", printed);
    }
}
