/*
 * Runs the Loading scene and checks its progress labels, the handoff to the first scene and the
 * loading bar's fill. Progress is read from the text labels and from the bar's currentAmount,
 * whose private speed field is read by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class LoadingTests
{
    static string Label(string name) => Obj(name).GetComponent<Text>().text;

    /// <summary>
    /// Strips the fixed "Loading ......" prefix and the trailing '%'. For example, "Loading
    /// ......42%" gives 42.
    /// </summary>
    static int Percent(string label) => int.Parse(label.Substring("Loading ......".Length).TrimEnd('%'));

    [Fact]
    public void TheLoadingSceneShowsItsProgressAndIsReplacedByTheFirstScene()
    {
        // A non-zero stored status is set first, so that seeing it come back as 0 shows the scene
        // resets it.
        PlayerPrefs.SetInt("statusValue", 5);
        Run("scene Loading", "wait 0.5");
        string label = Label("LoadingText");
        Assert.Matches(@"^Loading \.{6}\d+%$", label);
        Assert.Equal(label, Label("LoadingText2"));
        Assert.Equal(0, PlayerPrefs.GetInt("statusValue"));
        Run("wait 0.5");
        Assert.True(Percent(Label("LoadingText")) > Percent(label));
        Run("wait 1.5");
        // About 2.5 s after loading starts, the loading manager is gone and the first scene's
        // Player is active.
        Assert.DoesNotContain(EngineLoop.Objects, o => o.name == "LoadingManager");
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void TheLoadingBarFillsAtItsSpeedStaysFullAndRestarts()
    {
        Run("scene Loading", "wait 0.5");
        var bar = Obj("LoadingBar").GetComponent<LoadingBarScript>();
        var fill = Obj("LoadingBarFill").GetComponent<Image>();
        float speed = (float)typeof(LoadingBarScript).GetField("speed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
        // The amount grows by speed per second, and the fill is that amount over 100. For example,
        // a speed of 40 gives 20 after 0.5 s, so a fill of 0.2.
        Assert.Equal(speed * 0.5f, bar.currentAmount, 1);
        Assert.Equal(bar.currentAmount / 100, fill.fillAmount, 4);
        Run("wait 1");
        // The bar stops once it passes 100. It can overshoot by at most one frame's step of
        // speed/60, while the fill holds at 1.
        Assert.InRange(bar.currentAmount, 101f, 101f + speed / 60);
        Assert.Equal(1f, fill.fillAmount);
        // FuncSetDefaultValue restarts the count from zero, so 0.1 s later the amount is
        // speed·0.1.
        Run("call LoadingBar FuncSetDefaultValue", "wait 0.1");
        Assert.Equal(speed * 0.1f, bar.currentAmount, 1);
    }
}
