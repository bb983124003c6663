/*
 * Tests the game through the example host's commands; each test gets a new Game instance, and with
 * it an empty settings file of its own. They cover the saved streaks and settings, the scene each
 * button leads to, the size of a fresh board, how a tap and the two computer levels move, and how
 * a game ends, pauses and restarts. Several tests set up a board by drawing lines directly, then
 * tap so the scripts react, and read the scripts' static fields for results. Errors from scripts
 * land in the errors writer, which some tests require to be empty.
 */
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, through the example's scenes and commands.
public class JobTests : Game
{
    [Fact]
    public void OpeningSeedsTheStreaksOnceAndEscapeQuits()
    {
        // With no file, opening must write both streaks as 0.
        Open();
        Assert.Equal("startMenuScene", Scene);
        Assert.Equal("0", Saved("currentStreak"));
        Assert.Equal("0", Saved("longestStreak"));
        Run("escape");
        Assert.False(Application.isPlaying);

        // The second Open works because Engine.Start sets isPlaying true again; existing streaks
        // must be kept, not reset.
        Open("{\"currentStreak\":3,\"longestStreak\":5}");
        Assert.Equal("3", Saved("currentStreak"));
        Assert.Equal("5", Saved("longestStreak"));
        Run("click Exit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SettingsShowAndSaveTheNameAndDifficulty()
    {
        Open("{\"player1name\":\"Ann\",\"playerDifficulty\":0}");
        Run("click Settings");
        // The scene reads the saved name and difficulty into the widgets when it starts.
        Assert.Equal("Ann", Object.FindObjectsOfType<UnityEngine.UI.InputField>()[0].text);
        Assert.Equal(0, Object.FindObjectsOfType<UnityEngine.UI.Dropdown>()[0].value);
        Run("type Bob");
        Assert.Equal("Bob", Saved("player1name"));
        Run("choose 2");
        Assert.Equal("1", Saved("playerDifficulty"));
        Run("choose 0");
        Assert.Equal("0", Saved("playerDifficulty"));
        Run("click Back");
        Assert.Equal("startMenuScene", Scene);
        Run("click Play");
        // The typed name carries into the game's score text.
        Assert.Equal("Bob\n0", Text("redNameScore"));
    }

    [Fact]
    public void StatsShowTheSavedStreaks()
    {
        Open("{\"currentStreak\":2,\"longestStreak\":7}");
        Run("click Stats");
        Assert.Equal("2", Text("currentStreak"));
        Assert.Equal("7", Text("longestStreak"));
        Run("click Back");
        Assert.Equal("startMenuScene", Scene);
        // Escape in the stats scene leads back to the menu as Back does.
        Run("click Stats", "escape");
        Assert.Equal("startMenuScene", Scene);
    }

    [Fact]
    public void PlayOpensAFreshBoard()
    {
        Open();
        Run("click Play");
        Assert.Equal("gameScene", Scene);
        // A grid of 5 columns by 7 rows of dots gives 35 dots, 4×7 = 28 horizontal gaps, 5×6 = 30
        // vertical gaps and 4×6 = 24 boxes.
        Assert.Equal(35, Named("dot(Clone)").Count);
        Assert.Equal(28, DrawDots_1P.horizQuadsList.Count);
        Assert.Equal(30, DrawDots_1P.vertQuadsList.Count);
        Assert.Equal("red", DrawDots_1P.player);
        Assert.Equal("You\n0", Text("redNameScore"));
        Assert.Equal("CTD \n0", Text("blueNameScore"));
    }

    [Fact]
    public void ATapDrawsALineAndHandsTheTurnToTheComputer()
    {
        Open();
        Run("click Play");
        // Tap runs a single frame and skips Run's turn loop, so the computer has not moved yet and
        // the turn reads "blue".
        Tap(-1.6f, 3.3f);
        Assert.True(LineAt(-1.6f, 3.3f));
        Assert.Equal(27, DrawDots_1P.horizQuadsList.Count);
        Assert.Equal("blue", DrawDots_1P.player);
        Assert.Equal(0, UIManagerGameScene.redBoxCounter);
    }

    [Fact]
    public void TheNormalComputerTakesEveryThreeSidedBoxThenDrawsOneLine()
    {
        Open();
        Run("click Play");
        // A box at (-1.6, 2.7) that lacks its top, and one at (2.0, -3.3) that lacks its left side.
        Draw(-1.6f, 2.1f); Draw(-2.2f, 2.7f); Draw(-1.0f, 2.7f);
        Draw(2.0f, -2.7f); Draw(2.0f, -3.9f); Draw(2.6f, -3.3f);
        Run("tap -0.4 -0.3");
        Assert.True(BoxAt("blueBox(Clone)", -1.6f, 2.7f));
        Assert.True(BoxAt("blueBox(Clone)", 2.0f, -3.3f));
        Assert.Equal(2, UIManagerGameScene.blueBoxCounter);
        // 6 lines drawn here, 1 tapped, 2 that close the two boxes, and 1 more after them: 10 in
        // all.
        Assert.Equal(6 + 1 + 2 + 1, Named("blackLine(Clone)").Count);
        Assert.Equal("red", DrawDots_1P.player);
        Assert.Equal("CTD \n2", Text("blueNameScore"));
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void TheEasyComputerDrawsOneLineAFrame()
    {
        Open("{\"playerDifficulty\":0}");
        Run("click Play");
        Tap(-1.6f, 3.3f);
        // One extra frame is the whole easy turn: two lines exist and 56 of the 58 gaps remain.
        Engine.Frame();
        Assert.Equal(2, Named("blackLine(Clone)").Count);
        Assert.Equal(56, DrawDots_1P.horizQuadsList.Count + DrawDots_1P.vertQuadsList.Count);
        Assert.Equal("red", DrawDots_1P.player);
    }

    [Fact]
    public void AWholeGameAgainstTheEasyComputerEndsWithoutAnError()
    {
        Open("{\"playerDifficulty\":0}");
        Run("click Play");
        // Seeding the stub's generator fixes the computer's choices; the player always takes the
        // first remaining gap, horizontals first.
        Random.InitState(5);   // the same game every run
        for (int move = 0; move < 58 && !UIManagerGameScene.gameOver; move++)
        {
            Vector3 gap = (DrawDots_1P.horizQuadsList.Count > 0 ? DrawDots_1P.horizQuadsList : DrawDots_1P.vertQuadsList)[0].transform.position;
            Run(System.FormattableString.Invariant($"tap {gap.x} {gap.y}"));
        }
        Assert.True(UIManagerGameScene.gameOver);
        Assert.Equal(24, UIManagerGameScene.redBoxCounter + UIManagerGameScene.blueBoxCounter);
        Assert.Equal(new[] { "Replay", "Menu", "Exit" }, Buttons);
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void AWonGameRaisesTheStreaksAndShowsTheEndButtons()
    {
        Open();
        Run("click Play");
        DrawAllButTheLastThirteen();
        Run(LeftVerticals);
        Run(RightVerticals);
        // 6 left taps close 12 boxes. The right tap at y 2.7 closes only one, since the box at
        // (0.8, 2.7) still lacks its top, so the right taps close 11. This last tap closes that
        // box: 12 + 11 + 1 = 24.
        Run("tap 0.8 3.3");
        Assert.Equal(24, UIManagerGameScene.redBoxCounter);
        Assert.Single(Named("youWinImage(Clone)"));
        Assert.Equal(new[] { "Replay", "Menu", "Exit" }, Buttons);
        Assert.Equal("1", Saved("currentStreak"));
        Assert.Equal("1", Saved("longestStreak"));
    }

    [Fact]
    public void EscapePausesTheGameAndResumeLetsTapsThrough()
    {
        Open();
        Run("click Play", "escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { "Resume", "Menu", "Exit" }, Buttons);
        Run("tap -1.6 3.3");
        Assert.False(LineAt(-1.6f, 3.3f));
        Run("click Resume");
        Assert.Empty(Buttons);
        Run("tap -1.6 3.3");
        Assert.True(LineAt(-1.6f, 3.3f));
    }

    [Fact]
    public void ReplayStartsAFreshBoardMenuLeavesAndExitQuits()
    {
        Open();
        Run("click Play");
        DrawAllButTheLastThirteen();
        Run(LeftVerticals);
        // Neither button is shown mid-game, so both clicks do nothing and the 12 boxes stay.
        Run("click Menu", "click Replay");
        Assert.Equal("gameScene", Scene);
        Assert.Equal(12, UIManagerGameScene.redBoxCounter);
        Run(RightVerticals);
        // After the win, Replay must reset the counters, lines, buttons and time scale.
        Run("tap 0.8 3.3", "click Replay");
        Assert.Equal("gameScene", Scene);
        Assert.Equal(0, UIManagerGameScene.redBoxCounter);
        Assert.Equal("You\n0", Text("redNameScore"));
        Assert.Equal(58, DrawDots_1P.horizQuadsList.Count + DrawDots_1P.vertQuadsList.Count);
        Assert.Empty(Named("blackLine(Clone)"));
        Assert.Empty(Buttons);
        Assert.Equal(1f, Time.timeScale);
        // A box of the player's, then pause and Menu: Play starts at 0:0 again, and taps work.
        Draw(-1.6f, 2.1f); Draw(-2.2f, 2.7f); Draw(-1.0f, 2.7f);
        Run("tap -1.6 3.3");
        Assert.Equal(1, UIManagerGameScene.redBoxCounter);
        Run("escape", "click Menu");
        Assert.Equal("startMenuScene", Scene);
        Run("click Play");
        Assert.Equal("You\n0", Text("redNameScore"));
        Run("tap -1.6 3.3");
        Assert.True(LineAt(-1.6f, 3.3f));
        // Exit works from the pause menu too.
        Run("escape", "click Exit");
        Assert.False(Application.isPlaying);
    }
}
