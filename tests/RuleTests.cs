/*
 * Tests for a dots-and-boxes game. Each test calls Open, optionally with saved settings as JSON,
 * and then clicks Play or Settings. It then draws lines, taps points or runs frames through
 * helpers of the Game base. Afterwards it checks static fields on UIManagerGameScene, DrawDots_1P
 * and TouchControls_1P, objects found by name, and saved values. Because the game state lives in
 * statics, each test opens the game again before it acts.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : Game
{
    // The box at (-1.6, 2.7) has its top at (-1.6, 3.3), bottom (-1.6, 2.1), left (-2.2, 2.7) and
    // right (-1.0, 2.7); the player draws the side named by the tap, the others stand already.
    [Theory]
    [InlineData(-1.6f, 2.1f)]
    [InlineData(-1.6f, 3.3f)]
    [InlineData(-1.0f, 2.7f)]
    [InlineData(-2.2f, 2.7f)]
    public void ThePlayerClosesTheBoxOnEitherSideOfALineAndKeepsTheTurn(float x, float y)
    {
        Open();
        Run("click Play");
        // Skipping the side that matches the tap leaves three sides drawn. For (-1.0, 2.7) the
        // right side is skipped, so the tap is the fourth line.
        foreach ((float sideX, float sideY) in new[] { (-1.6f, 3.3f), (-1.6f, 2.1f), (-2.2f, 2.7f), (-1.0f, 2.7f) })
        {
            if (sideX != x || sideY != y)
            {
                Draw(sideX, sideY);
            }
        }
        // The closing line scores the box for red and leaves the turn with red.
        Tap(x, y);
        Assert.True(BoxAt("redBox(Clone)", -1.6f, 2.7f));
        Assert.Equal(1, UIManagerGameScene.redBoxCounter);
        Assert.Equal("red", DrawDots_1P.player);
    }

    [Fact]
    public void OneLineOfThePlayerClosesTwoBoxes()
    {
        Open();
        Run("click Play");
        // Three sides of the box at (-1.6, 2.7), with its right side left open.
        Draw(-1.6f, 3.3f); Draw(-1.6f, 2.1f); Draw(-2.2f, 2.7f);
        // Three sides of the box at (-0.4, 2.7), with its left side at (-1.0, 2.7) left open,
        // which is shared with the first box.
        Draw(-0.4f, 3.3f); Draw(-0.4f, 2.1f); Draw(0.2f, 2.7f);
        // The shared side completes both boxes, so the red count becomes 2 and red keeps the turn.
        Tap(-1.0f, 2.7f);
        Assert.True(BoxAt("redBox(Clone)", -1.6f, 2.7f));
        Assert.True(BoxAt("redBox(Clone)", -0.4f, 2.7f));
        Assert.Equal(2, UIManagerGameScene.redBoxCounter);
        Assert.Equal("red", DrawDots_1P.player);
    }

    [Fact]
    public void TapsOnADotOrADrawnLineDoNothing()
    {
        Open();
        Run("click Play");
        Draw(-1.6f, 3.3f);
        Engine.Frame();
        // (-2.2, 3.3) is a corner dot and (-1.6, 3.3) is the line already drawn, so the line count
        // stays at one and the turn stays with red.
        Tap(-2.2f, 3.3f);
        Tap(-1.6f, 3.3f);
        Assert.Single(Named("blackLine(Clone)"));
        Assert.Equal("red", DrawDots_1P.player);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("{\"playerDifficulty\":2}")]
    public void SettingsShowNormalWhenNoneOrHardIsSaved(string saved)
    {
        Open(saved);
        Run("click Settings");
        // Dropdown index 1 is expected both with no save and with a saved difficulty of 2.
        Assert.Equal(1, Object.FindObjectsOfType<UnityEngine.UI.Dropdown>()[0].value);
        Run("escape");
        Assert.Equal("startMenuScene", Scene);
    }

    [Fact]
    public void AWinBelowTheLongestStreakLeavesTheLongest()
    {
        Open("{\"currentStreak\":2,\"longestStreak\":5}");
        Run("click Play");
        DrawAllButTheLastThirteen();
        Run(LeftVerticals);
        Run(RightVerticals);
        Run("tap 0.8 3.3");
        // The current streak goes from 2 to 3, and the longest stays 5 because 3 is below it.
        Assert.Equal("3", Saved("currentStreak"));
        Assert.Equal("5", Saved("longestStreak"));
    }

    [Fact]
    public void ALossSetsTheCurrentStreakToZero()
    {
        Open("{\"currentStreak\":3,\"longestStreak\":5}");
        Run("click Play");
        DrawAllButTheLastThirteen();
        // With neither vertical set drawn, the final tap ends the game with 24 boxes for blue.
        Run("tap 0.8 3.3");
        Assert.True(UIManagerGameScene.gameOver);
        Assert.Equal(24, UIManagerGameScene.blueBoxCounter);
        Assert.Single(Named("youLoseImage(Clone)"));
        Assert.Equal("0", Saved("currentStreak"));
        Assert.Equal("5", Saved("longestStreak"));
    }

    [Fact]
    public void ADrawChangesNeitherStreak()
    {
        Open("{\"currentStreak\":3,\"longestStreak\":5}");
        Run("click Play");
        DrawAllButTheLastThirteen();
        // Drawing only the left verticals splits the boxes 12 to 12.
        Run(LeftVerticals);
        Run("tap 0.8 3.3");
        Assert.Equal(12, UIManagerGameScene.redBoxCounter);
        Assert.Equal(12, UIManagerGameScene.blueBoxCounter);
        Assert.Single(Named("matchDrawImage(Clone)"));
        Assert.Equal("3", Saved("currentStreak"));
        Assert.Equal("5", Saved("longestStreak"));
    }

    [Fact]
    public void TheEasyComputerKeepsTheTurnWhenItsLineClosesABox()
    {
        Open("{\"playerDifficulty\":0}");
        Run("click Play");
        Draw(-1.6f, 2.1f); Draw(-2.2f, 2.7f); Draw(-1.0f, 2.7f);
        // The turn handed over as the player's move hands it, with the box's top as the line.
        TouchControls_1P.randomHorizVert = 0;
        TouchControls_1P.randomLine = 0;
        DrawDots_1P.player = "blue";
        Random.InitState(2);   // the first draw skips the scan for three-sided boxes
        // This frame runs the computer's turn: it draws the top, closes the box and keeps blue.
        Engine.Frame();
        Assert.True(BoxAt("blueBox(Clone)", -1.6f, 2.7f));
        Assert.Equal(1, UIManagerGameScene.blueBoxCounter);
        Assert.Equal("blue", DrawDots_1P.player);
    }

    [Fact]
    public void TheEasyComputerDrawsItsLineAfterClosingABoxOnTheLastGapOfAList()
    {
        Open("{\"playerDifficulty\":0}");
        Run("click Play");
        // The box at (2.0, -3.3) lacks its bottom, the last horizontal gap, which is the pending line.
        Draw(2.0f, -2.7f); Draw(1.4f, -3.3f); Draw(2.6f, -3.3f);
        TouchControls_1P.randomHorizVert = 0;
        // Points the pending line at the last entry of the horizontal list.
        TouchControls_1P.randomLine = DrawDots_1P.horizQuadsList.Count - 1;
        DrawDots_1P.player = "blue";
        Random.InitState(1);   // the first draw scans for three-sided boxes
        Engine.Frame();
        Assert.Equal("", errors.ToString());
        Assert.True(BoxAt("blueBox(Clone)", 2.0f, -3.3f));
        // Three sides, the closing bottom and one further line from the computer; the turn then
        // passes back to red.
        Assert.Equal(3 + 2, Named("blackLine(Clone)").Count);
        Assert.Equal("red", DrawDots_1P.player);
    }
}
