using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job as a user types it, through the example's scenes and the stand-in's frame loop.
public class Jobs
{
    readonly StringWriter output = new StringWriter();

    public Jobs() {
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(this.output);
        Time.timeScale = 1;
        this.Started();
    }

    string Started(string prefs = null) {
        if (prefs != null) {
            File.WriteAllText(PlayerPrefs.path, prefs);
        }
        this.output.GetStringBuilder().Clear();
        Program.Begin();
        return this.output.ToString();
    }

    string Type(params string[] commands) {
        this.output.GetStringBuilder().Clear();
        Array.ForEach(commands, Program.Command);
        return this.output.ToString();
    }

    static string Lines(params string[] lines) => string.Concat(lines.Select(l => l + Environment.NewLine));

    const string Promo = "open https://play.google.com/store/apps/details?id=com.DriftXArena.BelsarexGames";

    [Fact]
    public void LobbyStartShowsEachLevelsBestScoreAndDriftAndOpensThePromo() {
        string shown = this.Started("hs1=95.5\nbd1=1200\nbd3=7\n");
        Assert.Equal(Lines("load lobby", Promo, "HS1: \"95.5\"", "BD1: \"1200\"", "HS2: \"0\"", "BD2: \"0\"", "HS3: \"0\"", "BD3: \"7\""), shown);
    }

    [Fact]
    public void PromoOpensAgainOnTheFourthLobbyStartAndTheCounterStopsAtFive() {
        bool[] opened = Enumerable.Range(2, 5).Select(n => this.Started().Contains(Promo)).ToArray();
        Assert.Equal(new[] { false, false, true, false, false }, opened);
        Assert.Equal(5, PlayerPrefs.GetInt("reklam"));
    }

    [Fact]
    public void LikeRateAndMoreOpenTheirPagesAndQuitEnds() {
        Assert.Equal(Lines("open https://www.facebook.com/pages/Drift-X/100000000000000", "open https://play.google.com/store/apps/details?id=com.DriftX.BelsarexGames", "open https://play.google.com/store/apps/developer?id=Belsarex+games", "quit"), this.Type("like", "rate", "more", "quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelButtonsOpenTheirMenuAndBackClosesThem() {
        Assert.Equal(Lines("anaButtonlar hidden", "levelMenu2 shown"), this.Type("level2"));
        Assert.Equal(Lines("levelMenu2 hidden", "anaButtonlar shown"), this.Type("back"));
    }

    [Fact]
    public void ClickOnTheOpenMenusStartButtonLoadsTheChosenLevel() {
        Assert.Equal(Lines("loading shown", "levelMenu3 hidden", "ustButtonlar hidden", "load sahne3"), this.Type("level3", "click 400 240").Split(Lines("levelMenu3 shown"))[1]);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ClickThatMissesOrComesBeforeAnyMenuIsOpenDoesNothing() {
        Assert.Empty(this.Type("click 400 240"));
        this.Type("level1");
        Assert.Empty(this.Type("click 40 40"));
    }

    [Fact]
    public void BordersSitAtTheBottomCornersOfTheCamerasView() {
        Assert.Equal(Lines("bord1 at (-7.7, -4.6, 8.0) turned (0.0, 0.0, 0.0)", "bord2 at (7.7, -4.6, 8.0) turned (0.0, 0.0, 0.0)"), this.Type("where bord1", "where bord2"));
    }
}
