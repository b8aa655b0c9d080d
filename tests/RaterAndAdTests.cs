/*
 * Checks when the rater is due and what its answers do, and when ads show, by setting the static
 * Gamestate counters directly or by driving scenes.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RaterAndAdTests : GameTest
{
    /// <summary>
    /// All three counters are overwritten before each query, so the asserts below do not depend on
    /// one another's order.
    /// </summary>
    static bool AskAfter(int loads, int shown, bool rated = false)
    {
        Gamestate.NumLevelLoads = loads;
        Gamestate.NumRaterShown = shown;
        Gamestate.Rated = rated;
        return RaterController.shouldAskForRater();
    }

    [Fact]
    public void RaterIsAskedAfterFourLoadsThenTenMoreAtMostTwiceAndNeverAfterRating()
    {
        Host.Start("menu");
        // First ask at 4 loads with none shown; the second needs 10 loads with one shown, since 9
        // is too few; none with two shown, even at 50, and none once rated.
        Assert.False(AskAfter(3, 0));
        Assert.True(AskAfter(4, 0));
        Assert.False(AskAfter(9, 1));
        Assert.True(AskAfter(10, 1));
        Assert.False(AskAfter(50, 2));
        Assert.False(AskAfter(50, 0, true));
    }

    [Fact]
    public void RaterScreenCountsItselfAndYesOpensTheStoreThenTheMenu()
    {
        Gamestate.NumLevelLoads = 5;
        Host.Start("rater");
        Run("wait 0.1");
        // Entering the rater counts it as shown and resets loads from 5 to 0; Yes sets Rated,
        // prints an Opening URL line, then returns to the menu.
        Assert.Equal(1, Gamestate.NumRaterShown);
        Assert.Equal(0, Gamestate.NumLevelLoads);
        Run("send Rater Yes", "wait 0.3");
        Assert.True(Gamestate.Rated);
        Assert.Contains("Opening URL market://details?id=YOUR_ANDROID_APP_ID", Output);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void TableLeadsToTheRaterWhenDueAndNoGoesOnToTheNextLevel()
    {
        // Three saved loads plus this start make four, the first threshold, so the table leads to
        // the rater, and No moves on to level2.
        Gamestate.NumLevelLoads = 3;
        Host.Start("level1");
        Run(ThroughTheDoor);
        Run("send Flashlight Toggle");
        Run(BothRunes);
        Run("send Player TryInteract", "wait 0.3");
        Assert.Equal("rater", Scene);
        Run("send Rater No", "wait 0.3");
        Assert.Equal("level2", Scene);
    }

    [Fact]
    public void AdsShowOnceTwoMinutesHavePassedButNotOnBootNorBeforeTheRater()
    {
        Host.Start("splash");
        // At about 100 seconds no ad appears; returning to the menu after about 121 seconds shows
        // one, and loading the rater 121 seconds later adds none.
        Run("wait 100", "send Controls Click", "wait 0.3");
        Assert.Equal("instruction", Scene);
        Assert.DoesNotContain("[ad]", Output);
        Run("wait 21", "key", "wait 0.3");
        Assert.Equal("menu", Scene);
        Assert.Contains("[ad]", Output);
        Run("wait 121", "send Fader Load rater", "wait 0.3");
        Assert.Equal("rater", Scene);
        Assert.Single(Regex.Matches(Output, @"\[ad\]"));
    }
}
