using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays launches in a row through the real TimesManager, PlayerPrefs carried between them.
public class TimesManagerTests
{
    public TimesManagerTests()
    {
        PlayerPrefs.DeleteAll();
        RemoteSettings.SetBool("mustShowRatePopUp", false);
    }

    // One launch as the example plays it: whether the pop-up shows, and what was printed.
    private static (bool shown, string output) Launch()
    {
        var popUp = new GameObject();
        popUp.SetActive(false);
        UnitZ.Hud = new Hud { PopUpRateUs = popUp };
        var output = new StringWriter();
        Console.SetOut(output);
        new TimesManager().SendMessage("Start");
        return (popUp.activeSelf, output.ToString());
    }

    [Fact]
    public void LaunchCycleShowsFromTheThirdLaunchEveryOtherLaunch()
    {
        var shown = Enumerable.Range(1, 7).Select(_ => Launch().shown);

        Assert.Equal(new[] { false, false, true, false, true, false, true }, shown);
    }

    [Theory]
    [InlineData("TimesPlayedCount")]
    [InlineData("TimesPlayedCount_1")]
    public void LegacyKeyShowsOnceAndIsDeleted(string key)
    {
        PlayerPrefs.SetInt(key, 7);

        Assert.True(Launch().shown);
        Assert.False(PlayerPrefs.HasKey(key));
        Assert.False(Launch().shown);
    }

    [Fact]
    public void RemoteFlagShowsOnceAfterArmingAndAgainOnceTurnedOffAndOn()
    {
        bool LaunchWithFlag(bool flag)
        {
            RemoteSettings.SetBool("mustShowRatePopUp", flag);
            return Launch().shown;
        }

        // Never on the first launch: that one only arms it.
        Assert.Equal(new[] { false, true, false }, new[] { true, true, true }.Select(LaunchWithFlag));
        // Off resets it; launch 5 is the cycle's, launch 6 only the flag's.
        Assert.Equal(new[] { false, true, true, false }, new[] { false, false, true, true }.Select(LaunchWithFlag));
    }

    [Fact]
    public void MilestonesAreLoggedToFirebaseOnTheirOwnLaunch()
    {
        var events = Enumerable.Range(1, 100)
            .SelectMany(launch => Launch().output.Split(Environment.NewLine)
                .Where(line => line.StartsWith("FirebaseAnalytics.LogEvent: "))
                .Select(line => launch + " " + line.Substring("FirebaseAnalytics.LogEvent: ".Length)));

        Assert.Equal(new[]
        {
            "5 BATTLE_UserOpen_5_Times",
            "10 BATTLE_UserOpen_10_Times",
            "30 BATTLE_UserOpen_30_Times",
            "50 BATTLE_UserOpen_50_Times",
            "100 BATTLE_UserOpen_100_Times",
        }, events);
    }
}
