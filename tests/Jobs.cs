using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each job as a user types it, through the example's scenes and the stand-in's frame loop.
public class Jobs
{
    readonly StringWriter output = new StringWriter();

    public Jobs() {
        // GetTempFileName creates an empty file, so every saved score and the promo counter read
        // as 0 until set.
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(this.output);
        // A pause or countdown in an earlier test can leave the scale at 0 or 0.1. Each frame's
        // deltaTime is 0.02 times the scale, so game time would freeze or crawl.
        Time.timeScale = 1;
        this.Started();
    }

    string Shown(Action act) {
        this.output.GetStringBuilder().Clear();
        act();
        return this.output.ToString();
    }

    string Started() => this.Shown(Program.Begin);

    string Type(params string[] commands) => this.Shown(() => Array.ForEach(commands, Program.Command));

    /// <summary>
    /// At 400 240, the centre of the 800 by 480 screen, the ray runs straight down the camera's
    /// axis onto the menu's Start collider.
    /// </summary>
    string Race(params string[] commands) => this.Type(new[] { "level1", "click 400 240", "geriSayimButton" }.Concat(commands).ToArray());

    static Transform Find(string name) => Engine.objects.First(o => o.name == name).transform;

    /// <summary>
    /// Each line ends in a newline, as Console.WriteLine writes it.
    /// </summary>
    static string Lines(params string[] lines) => string.Concat(lines.Select(l => l + Environment.NewLine));

    const string Promo = "open https://play.google.com/store/apps/details?id=com.DriftXArena.BelsarexGames";

    [Fact]
    public void LobbyStartShowsEachLevelsBestScoreAndDriftAndOpensThePromo() {
        // Overwriting the file drops the promo counter that the constructor's start saved, so this
        // start counts as the first again. A missing key, such as hs2, shows as 0.
        File.WriteAllText(PlayerPrefs.path, "hs1=95.5\nbd1=1200\nbd3=7\n");
        Assert.Equal(Lines("load lobby", Promo, "HS1: \"95.5\"", "BD1: \"1200\"", "HS2: \"0\"", "BD2: \"0\"", "HS3: \"0\"", "BD3: \"7\""), this.Started());
    }

    [Fact]
    public void PromoOpensAgainOnTheFourthLobbyStartAndTheCounterStopsAtFive() {
        // The constructor made start 1, so this covers starts 2 to 6. The promo is expected on the
        // fourth only.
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
    public void ClickOnTheOpenMenusStartButtonLoadsTheChosenLevelAndAMissOrAClickBeforeDoesNothing() {
        // No level menu is shown yet, and Raycast looks only at shown objects, so nothing is hit.
        Assert.Empty(this.Type("click 400 240"));
        // The text after the menu's line must be empty. A ray through 40 40 points far off the
        // axis and passes well outside the 0.5 radius at depth 10.
        Assert.Empty(this.Type("level3", "click 40 40").Split(Lines("levelMenu3 shown"))[1]);
        Assert.Equal(Lines("loading shown", "levelMenu3 hidden", "ustButtonlar hidden", "load sahne3"), this.Type("click 400 240"));
    }

    [Fact]
    public void BordersSitAtTheBottomCornersOfTheCamerasView() {
        // At depth 8 the view is h = 8·tan 30° ≈ 4.62 high and w = h·800/480 ≈ 7.70 wide, so
        // (±7.7, -4.6, 8.0) are the bottom screen corners.
        Assert.Equal(Lines("bord1 at (-7.7, -4.6, 8.0) turned (0.0, 0.0, 0.0)", "bord2 at (7.7, -4.6, 8.0) turned (0.0, 0.0, 0.0)"), this.Type("where bord1", "where bord2"));
    }

    [Fact]
    public void AfterTheIntroTheCarCameraCountsDownAndTheRaceGoes() {
        // 22.9 seconds is 1145 frames, just short of the intro's end. The next 10 frames show the
        // car camera.
        Assert.DoesNotContain("arabaCamera", this.Type("level1", "click 400 240", "wait 22.9"));
        Assert.Equal(Lines("animasyonCamera hidden", "arabaCamera shown", "sureYazi: \"120 sec\""), this.Type("wait 0.2"));
        // Engine time advances by the scaled deltaTime, so at 0.1 the countdown's WaitForSeconds
        // take ten times as many frames.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(Lines("i: \"3\"", "sound ses2", "i: \"2\"", "sound ses2", "i: \"1\"", "sound ses2"), this.Type("wait 3.5"));
        Assert.StartsWith(Lines("i: \"GO\"", "sound ses1"), this.Type("wait 1"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("i: \"\"", this.Type("wait 1"));
    }

    [Fact]
    public void SkipStartsTheCountdownAtOnceAndTheIntroThenStartsNoSecond() {
        Assert.Contains("arabaCamera shown", this.Race());
        // Running past where the intro would end must not start a second countdown.
        Assert.Single(Regex.Matches(this.Type("wait 30"), "i: \"3\""));
    }

    [Fact]
    public void TheTimerRunsOutIntoTheFinishAfterWhichEscapeDoesNothing() {
        // Race skips the intro, so the 6150 frames cover the whole 120-second timer.
        string race = this.Race("wait 123");
        Assert.Contains("sureYazi: \"120 sec\"", race);
        // The last-ten-seconds banner shows from 12 and hides at 9.
        Assert.Contains(Lines("sureYazi: \"12 sec\"", "Son10Saniye shown", "sureYazi: \"11 sec\"", "sureYazi: \"10 sec\"", "sureYazi: \"9 sec\"", "Son10Saniye hidden"), race);
        Assert.Contains(Lines("sureYazi: \"5 sec\"", "AdMob: interstitial requested"), race);
        Assert.DoesNotContain("finalObje", race);
        this.Type("wait 2");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(Lines("ustBar hidden", "OyunButtonlar hidden", "arabaSesler hidden", "finalObje shown", "AdMob: interstitial shown"), this.Type("wait 3"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(this.Type("key Escape"));
    }

    [Fact]
    public void EscapePausesAndResumesWithACountdownAndAHeldKeyTogglesOnce() {
        this.Race("wait 10");
        Assert.Equal(Lines("ustBar hidden", "OyunButtonlar hidden", "PauseButtonlar shown", "arabaSesler hidden"), this.Type("key Escape"));
        // At scale 0 deltaTime is 0, so the timer and the waiting coroutines stand still, and five
        // seconds print nothing.
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(this.Type("wait 5"));
        Assert.Equal(Lines("arabaSesler shown", "OyunButtonlar shown", "PauseButtonlar hidden", "ustBar shown", "i: \"3\"", "sound ses2"), this.Type("key Escape"));
        Assert.Contains(Lines("i: \"go\"", "sound ses2"), this.Type("wait 5"));
        Assert.Equal(1, Time.timeScale);
        Input.keys.Add(KeyCode.Escape);
        // The key stays held through all 50 frames, yet the pause opens once.
        Assert.Single(Regex.Matches(this.Type("wait 1"), "PauseButtonlar shown"));
        Input.keys.Clear();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RetryReloadsTheLevelWithoutCirclingAndMainMenuStartsTheLobbyAgain() {
        this.Race("wait 130");
        Assert.Equal(Lines("finalObje hidden", "loading shown", "load sahne1"), this.Type("Retry"));
        // After a retry the camera is back at its built place and unturned, so it no longer
        // circles.
        Assert.EndsWith(Lines("arabaCamera at (20.0, 4.0, 22.0) turned (0.0, 0.0, 0.0)"), this.Type("geriSayimButton", "wait 1", "where arabaCamera"));
        Assert.EndsWith(Lines("loading shown", "load lobby"), this.Type("MainMenu"));
        // MainMenu's load happens at the end of its frame, so the lobby's Starts, and its score
        // text, come in the frames that follow.
        Assert.Contains("HS1: \"0\"", this.Type("wait 0.1"));
    }

    [Fact]
    public void AfterTheRaceTheCameraCirclesTheCar() {
        this.Race("wait 130");
        Transform camera = Find("arabaCamera");
        Vector3 toCar = Find("car").position - camera.position;
        float height = camera.position.y, angle = camera.eulerAngles.y;
        // Only the horizontal distance is checked; the height changes as the camera circles.
        Assert.Equal(5, MathF.Sqrt(toCar.x * toCar.x + toCar.z * toCar.z), 0.1);
        // Atan2 gives the yaw toward the car in -180 to 180. Adding 360 matches eulerAngles, which
        // are kept in 0 to 360.
        Assert.Equal(MathF.Atan2(toCar.x, toCar.z) * 180 / MathF.PI + 360, angle, 0.1);
        this.Type("wait 1");
        Assert.InRange(camera.position.y, 1.5f, height);
        // One more second of circling turns the camera 20 degrees less in yaw.
        Assert.Equal(angle - 20, camera.eulerAngles.y, 1.0);
    }

    [Fact]
    public void ThePropTurnsBySpeedTimesSeconds() {
        this.Type("level1", "click 400 240", "wait 1");
        float before = Find("prop").eulerAngles.y;
        this.Type("wait 2");
        // Adding 360 before the modulo keeps the difference right when the angle wraps past 0
        // between the readings.
        Assert.Equal(60, (Find("prop").eulerAngles.y - before + 360) % 360, 0.1);
    }
}
