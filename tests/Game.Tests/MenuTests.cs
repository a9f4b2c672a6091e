/*
 * Drives the menu through scripted runs and checks what it shows and what it stores. Play turns
 * short step names into a click-and-wait script that starts after a five-second wait, with a pref
 * that marks the first-run message as seen. Shown collects the printed values of show lines, and
 * each test compares them in order with an expected list, then reads the saved prefs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    const string Mode = "show Menu MenuController.mode", Camera = "show Menu Camera MenuCamController.curPos";

    // A later run (the first-run message was seen): each step is a click on the named object, or a
    // script line; a click or key is followed by 40 frames, so the menu settles and the credit
    // readouts catch up.
    static List<string> Play(string prefs, params string[] steps)
    {
        // Show lines and "screen" steps pass through alone, with no wait. Every other step gets
        // the wait: a step with a space, such as "key Escape", is kept as it is, and a bare name
        // becomes a click, so "PlayButton" turns into "click PlayButton" then "wait 40".
        IEnumerable<string> script = steps.SelectMany(s => s.StartsWith("show") || s == "screen" ? new[] { s } : new[] { s.Contains(" ") ? s : "click " + s, "wait 40" });
        return Fresh.Play("val44\tint\t1\n" + prefs, new[] { "wait 5s" }.Concat(script).ToArray());
    }

    /// <summary>
    /// Takes the text after the first " = " on each line that has one, such as "League" from a mode
    /// show, and drops all other output.
    /// </summary>
    static string[] Shown(List<string> output) { return output.Where(l => l.Contains(" = ")).Select(l => l.Substring(l.IndexOf(" = ") + 3)).ToArray(); }

    [Fact]
    public void ButtonsAndEscapeMoveBetweenTheScreensAndEscapeOnMainQuits()
    {
        List<string> o = Play("", "PlayButton", Mode, Camera, "BackFromLeague", Mode, "InfoButton", Mode, "BackFromInfo", Mode,
            "OptionsButton", Mode, "BackFromOptions", Mode, "ToUpgradeMenuButton", Mode, "BallUpgradeMenuButton", Mode, Camera,
            "BackFromBallUpgrade", Mode, "PaddleUpgradeMenuButton", Mode, "BackFromPaddleUpgrade", Mode, "BackFromUpgrade", Mode,
            "PlayButton", "key Escape", Mode, "ToUpgradeMenuButton", "PaddleUpgradeMenuButton", "key Escape", Mode, "key Escape", Mode,
            "key Escape", Mode);
        // There are 17 values for 18 shows, because the final show, after the Escape on Main that
        // requests the quit, adds none.
        Assert.Equal(new[] { "League", "League", "Main", "Info", "Main", "Options", "Main", "Upgrade", "BallUpgrade", "BallUpgrade",
            "Upgrade", "PaddleUpgrade", "Upgrade", "Main", "Main", "Upgrade", "Main" }, Shown(o));
        Assert.True(Engine.QuitRequested);
        Assert.Equal(new[] { "SoundSelect1", "SoundSwoosh1", "SoundSelect3", "SoundSwoosh2" }, o.Where(l => l.StartsWith("sound: Sound") && !l.Contains("Intro")).Select(l => l.Substring(7)).Take(4));
    }

    [Fact]
    public void OptionsSetVolumeSensitivityAndSideAndANewRunReadsThemBack()
    {
        Play("", "OptionsButton", "VolumeBar4", "SensitivityBarMax", "InputModeActiveButton", "BackFromOptions");
        // 4/14 of 0.3 is about 0.0857, checked to five decimals, while the level stored for
        // VolumeBar4 is 5.
        Assert.Equal(4 / 14f * 0.3f, AudioListener.volume, 5);
        Assert.Equal("2", Fresh.Show("GameLogic", "LogicController.moveSensitivity"));
        string prefs = File.ReadAllText(PlayerPrefs.path);
        Assert.Contains("volume\tint\t5", prefs);
        Assert.Contains("sensitivity\tint\t15", prefs);
        Assert.Contains("inputmode\tint\t1", prefs);

        // Fresh.Play is called directly so the saved prefs go in unchanged, and the first two
        // shows read the settings back before any click.
        List<string> o = Fresh.Play(prefs, "wait 5s", "show Menu MenuController.inputMode", "show GameLogic LogicController.moveSensitivity",
            "click OptionsButton", "wait 40", "click VolumeBarMin", "wait 40", "click SensitivityBarMin", "wait 40");
        Assert.Equal(new[] { "Left", "2" }, Shown(o));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("0.5", Fresh.Show("GameLogic", "LogicController.moveSensitivity"));
    }

    [Fact]
    public void ViewPromoStepsThroughTheScreenshotsAndReturnsToTheMenu()
    {
        // Each of the two "screen" dumps lists the screenshot then on show, first Screenshot0 and
        // then Screenshot1. The final mode show proves the menu takes clicks again after the
        // return to the Player scene.
        List<string> o = Play("", "InfoButton", "ViewPromo", "screen", "x", "screen", "x", "x", "OptionsButton", Mode);
        Assert.Equal(new[] { "scene: Splash", "scene: Player", "scene: Promo", "scene: Player" }, o.Where(l => l.StartsWith("scene:")));
        Assert.Equal(new[] { "Screenshot0", "Screenshot1" }, o.Where(l => l.StartsWith("texture")).Select(l => l.Split(' ').Last()));
        Assert.Equal(new[] { "Options" }, Shown(o));
    }

    [Fact]
    public void PaddleUpgradesAreBoughtAndRefundedAtTheirPriceAndNotWithoutTheCredits()
    {
        const string Readout = "show PaddleMenuUpgradeRightScreen UILabel.Text", Credits = "show PaddleUpgradeCreditsScreen UILabel.Text";
        List<string> steps = new List<string> { "ToUpgradeMenuButton", "PaddleUpgradeMenuButton" };
        foreach (string kind in new[] { "Size", "Reaction", "Spin", "Shields", "Lives", "Credits" })
            steps.AddRange(new[] { "PaddleUpgradeButton" + kind, "PaddleMenuUpgradeRightButton", Readout, Credits });
        steps.AddRange(new[] { "PaddleUpgradeButtonLives", "PaddleMenuUpgradeLeftButton", Readout, Credits });
        // Starting from 6,000 credits, Size and Reaction cost 200 each (5,800, then 5,600), Spin
        // 400 (5,200), Shields 600 (4,600) and Lives 4,200 (400). Income is refused at 400 with
        // the disabled sound, and the Lives downgrade refunds 4,200, back to 4,600.
        List<string> o = Play("val32\tint\t6000\n", steps.ToArray());
        Assert.Equal(new[] { "Paddle Size: 102%", "5,800 C", "World Speed: 93%", "5,600 C", "Spin: 5%", "5,200 C", "Damage: 96%", "4,600 C",
            "Lives: 4", "400 C", "Income: 100%", "400 C", "Lives: 3", "4,600 C" }, Shown(o));
        Assert.Contains("sound: SoundDisabled", o);
        // Keys val26 to val32 in order: the four single purchases at 1, val30 at 3 as "Lives: 3"
        // reads, val31 at 0 because Income was refused, and val32 holding the 4,600 credits.
        Assert.Equal(new[] { 1, 1, 1, 1, 3, 0, 4600 }, Enumerable.Range(26, 7).Select(i => PlayerPrefs.GetInt("val" + i)));
        // A middle-centre label is centred on the screen.
        Assert.Equal("(x:320, y:288, width:320, height:64)", Fresh.Show("PaddleMenuDescriptionScreenSub1", "UILabel.ScreenCoords"));
    }

    [Fact]
    public void ABallIsResearchedUpgradedOnBothTracksRefundedAndSoldBack()
    {
        const string Credits = "show BallUpgradeCreditsScreen UILabel.Text";
        List<string> o = Play("val32\tint\t4000\n", "ToUpgradeMenuButton", "BallUpgradeMenuButton", "BallUpgradeButtonRandom",
            "BallMenuResearchButton", Credits, "BallMenuUpgradeLeftButton", Credits, "BallMenuUpgradeRightButton", Credits,
            "BallMenuUpgradeLeftButton", Credits, "BallMenuDowngradeRightButton", Credits, "BallMenuCreditsScreenRefundBall", Credits,
            "BallUpgradeButtonBio", "BallMenuResearchButton", Credits);
        // From 4,000 credits, research costs 1,000, the left track 750 and the right track 1,500,
        // which are the first two rungs of the shared ladder. A second left buy changes nothing at
        // 750. The right downgrade returns 1,500, and the ball refund returns the remaining 1,750,
        // back to 4,000, which the Bio research leaves unchanged.
        Assert.Equal(new[] { "3,000 C", "2,250 C", "750 C", "750 C", "2,250 C", "4,000 C", "4,000 C" }, Shown(o));
        Assert.Equal(new[] { 0, 0, 0, 0, 1 }, new[] { 11, 13, 16, 17, 36 }.Select(i => PlayerPrefs.GetInt("val" + i)));
    }

    [Fact]
    public void AnUnlockableLeagueIsUnlockedForItsPriceAndTheDialogClosesWithoutSpending()
    {
        List<string> o = Play("val32\tint\t30000\n", "PlayButton", "GlobalLeagueButton", Mode, "MajorLeagueButton", Mode,
            "LeagueUnlockMenuCancelButton", Mode, "MajorLeagueButton", "LeagueUnlockMenuBackTouchArea", Mode, "MajorLeagueButton",
            "key Escape", Mode, "show LeagueUnlockMenuCreditsScreen UILabel.Text", "MajorLeagueButton", "LeagueUnlockMenuUnlockButton", Mode,
            "show LeagueUnlockMenuCreditsScreen UILabel.Text");
        // Global leaves the league screen up, while Major opens the unlock dialog. Cancel, the
        // back area and Escape each close it with 30,000 still held, and unlocking spends the
        // 5,000 Major price.
        Assert.Equal(new[] { "League", "UnlockLeague", "League", "League", "League", "30,000 C", "League", "25,000 C" }, Shown(o));
        Assert.Equal(new[] { 1, 0, 25000 }, new[] { 2, 3, 32 }.Select(i => PlayerPrefs.GetInt("val" + i)));
    }
}
