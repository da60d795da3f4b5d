// Plays the game through the example's own scenes, a typed line at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Game and Engine keep static state, which is why the assembly turns off parallel test runs.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // A fresh temporary save folder per test keeps one test's saves from reaching the next.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Game.Start();
    }

    static Player P => Game.Player;

    /// <summary>
    /// Runs every line in order and returns only the screen after the last one.
    /// </summary>
    static string Play(params string[] lines) => lines.Select(Game.Do).ToList().Last();

    [Fact]
    public void ClickAndSpaceEarnAndSave()
    {
        Play("click", "space");
        // The test expects click and space each to add Newclicks once.
        Assert.Equal(2 * P.Newclicks, P.clicks);
        Assert.Equal("= " + P.clicks, P.CoinText.text);
        Assert.Equal(P.clicks, SaveSystem.LoadPlayer().coins);
    }

    [Fact]
    public void BuyingTheClickUpgradeNeedsCoinsAndRaisesThePrice()
    {
        Play("buy");
        Assert.Equal(0.00001f, P.Newclicks);
        Assert.Equal(0.01f, P.NeedClicks);
        // With 1 coin, the first buy pays 0.01 and raises the price to 0.015, and the second pays
        // 0.015 and raises it to 0.04, so 0.025 is spent and 0.975 is left.
        P.clicks = 1;
        Play("buy");
        Assert.Equal(0.00002f, P.Newclicks);
        Assert.Equal(0.015f, P.NeedClicks, 1e-6);
        Play("buy");
        Assert.Equal(0.04f, P.NeedClicks, 1e-6);
        Assert.Equal(1 - 0.025f, P.clicks, 1e-6);
    }

    [Fact]
    public void BuyingAutoClickersCosts3CentsAndSwapsTheButtons()
    {
        Play("upgrades", "clickers");
        Assert.False(P.haveClickers);
        Assert.Contains("buy clickers shown", Game.Screen());
        // Exactly the price, so paying leaves zero and the expected balance is one immediate
        // earning.
        P.clicks = 0.03f;
        Play("clickers");
        Assert.Equal(P.clickerClicks, P.clicks, 1e-6);
        Assert.Contains("upgrade clickers shown", Game.Screen());
        Assert.Equal("'clickers' is hidden", Play("clickers"));
    }

    [Fact]
    public void AutoClickersEarnAtOnceThenAboutOnceASecond()
    {
        Play("upgrades");
        P.clicks = 0.04f;
        Play("clickers");
        // 0.04 − 0.03 leaves 0.01 plus the earning at purchase; "wait 3" is 150 frames, after
        // which three earnings in all are expected.
        Assert.Equal(0.01f + P.clickerClicks, P.clicks, 1e-7);
        Play("wait 3");
        Assert.Equal(0.01f + 3 * P.clickerClicks, P.clicks, 1e-7);
    }

    [Fact]
    public void UpgradingAutoClickersRaisesPriceAndIncome()
    {
        Play("upgrades");
        P.clicks = 1;
        Assert.Contains("clicker upgrade - 0.05", Play("clickers"));
        Assert.Contains("clicker upgrade - 0.1", Play("upgrade"));
        Assert.Contains("clicker upgrade - 0.2", Play("upgrade"));
        Assert.Equal(0.00005f, P.clickerClicks, 1e-9);
        // Going back builds a new Player, and the test expects the same clickerClicks on it.
        Play("back");
        Assert.Equal(0.00005f, P.clickerClicks, 1e-9);
    }

    [Fact]
    public void ProgressSurvivesTheUpgradesScreenAndBadSavesLeaveDefaults()
    {
        Assert.Equal("= 0", P.CoinText.text);
        Play("click", "upgrades", "back");
        Assert.Equal(0.00001f, P.clicks);
        // Unparseable text is expected to give defaults on the next start and a null from
        // LoadPlayer.
        File.WriteAllText(Application.persistentDataPath + "/player.bitPrograms", "not json");
        Game.Start();
        Assert.Equal(0, P.clicks);
        Assert.Null(SaveSystem.LoadPlayer());
        // This text parses but is expected to leave clicks at 0.00001 after the restart.
        File.WriteAllText(Application.persistentDataPath + "/player.bitPrograms", "{\"haveClicker\":true}");
        Game.Start();
        Assert.Equal(0.00001f, P.clicks);
    }

    [Fact]
    public void ScreensChangeAndShakesEndWhereTheyStarted()
    {
        Assert.Equal("'back' is no button in SampleScene", Play("back"));
        Assert.StartsWith("[Upgrades]", Play("upgrades"));
        Assert.StartsWith("[SampleScene]", Play("back"));
        var shaken = P.cameraShake.transform;
        var start = shaken.position;
        Play("click");
        Assert.NotEqual(start, shaken.position);
        // "wait 1" is 50 frames, after which the shaken object is expected back where it started.
        Play("click", "wait 1");
        Assert.Equal(start, shaken.position);
        var camera = new GameObject("Camera").AddComponent<CameraShake>();
        // Two overlapping shakes on one object, started 0.1 s (5 frames) apart, are expected to
        // end at the zero position.
        P.StartCoroutine(camera.Shake(0.2f, 4f));
        Play("wait 0.1");
        P.StartCoroutine(camera.Shake(0.2f, 4f));
        Play("wait 1");
        Assert.Equal(default, camera.transform.localPosition);
    }
}
