/*
 * Drives the defeat, revive, rating-prompt and save-restore flows through scripted runs, and calls
 * SaveLoad directly to check each restore subset. Play resets the game with Fresh.Run, fixes the
 * seed and sends printed lines into the per-test printed list, so output from several runs in one
 * test adds up there. Do feeds script lines until a quit is requested. A restore test plays a run
 * to its quit and reads the state, then starts a new run from the prefs file text the first run
 * wrote, which is where a saved match comes back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ContinueSaveTests
{
    const string Prefs = "val44\tint\t1\nval30\tint\t12\n";  // message seen, 12 lives
    /// <summary>
    /// These prefs meet the rating prompt's conditions; the last test changes one of them so that
    /// the prompt does not appear.
    /// </summary>
    const string FiveStar = "val41\tint\t2\nval42\tint\t3\nval32\tint\t100\nval46\tint\t50\n";
    /// <summary>
    /// Reaches the player's first serve in a Minor match.
    /// </summary>
    static readonly string[] Start = { "wait 5s", "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 6s", "click x", "wait 1s", "click x" };
    // A Nuclear ball (editor key) served and missed; the Continue overlay is up 5 s later.
    static readonly string[] Defeat = Start.Concat(new[] { "move 640 427", "wait 1s", "key Alpha6", "tap 640 427", "move 0 0", "wait 15s" }).ToArray();
    /// <summary>
    /// Collects lines from every run in one test. xUnit makes a new instance for each test, so it
    /// starts empty each time.
    /// </summary>
    readonly List<string> printed = new List<string>();

    /// <summary>A new run of the start program on the given platform (seed 1) and prefs file text.</summary>
    Host Play(RuntimePlatform platform, string prefs, params string[] script)
    {
        Fresh.Run(prefs);
        Application.platform = platform;
        // Seed 1 keeps the random rolls the same from run to run.
        UnityEngine.Random.seed = 1;
        // Capture is set after Fresh.Run, which replaces Engine.Output with a no-op.
        Engine.Output = printed.Add;
        Host host = new Host();
        host.Start();
        Do(host, script);
        return host;
    }

    /// <summary>
    /// Stops feeding lines once the game asks to quit, so any lines after a "quit" are dropped.
    /// </summary>
    static void Do(Host host, params string[] script) { foreach (string line in script) if (!Engine.QuitRequested) host.Do(line); }
    static string Logic(string member) { return Fresh.Show("GameLogic", "LogicController." + member); }
    // League, match, roster, lives, turn, ball, credits earned and the first Bio cloud's place.
    static string[] Match()
    {
        // All nine values are strings from Fresh.Show, so a saved state and its restored state can
        // be compared element by element.
        return new[] { Logic("leagueType"), Logic("difficulty.match"), Fresh.Show("GameLogic", "NameGen.Roster"), Logic("playerLives"), Logic("enemyLives"),
            Logic("turn"), Fresh.Show("Ball", "BallController.type"), Logic("creditsEarned"), Fresh.Show("Splortch0", "Transform.position") };
    }
    /// <summary>
    /// Returns the named object's component, for tests that set and read fields directly.
    /// </summary>
    static T Part<T>(string name) where T : Component { return Engine.Named(name).GetComponent<T>(); }

    [Fact]
    public void AFinishedAdRevivesWithAFifthOfTheLivesGivesTheServeAndSavesASecondDefeatGoesToTheSummary()
    {
        // With 12 starting lives, a fifth is 2.4, rounded up to 3: the count the Continue text
        // offers.
        Host host = Play(RuntimePlatform.WindowsEditor, Prefs, Defeat);
        Assert.Equal("Continue", Logic("overlay"));
        Assert.Contains(Engine.LastGui, g => g.EndsWith("Watch an ad to continue playing with 3 lives"));
        // The ad result is reported first; then the Continue overlay's button at 64 576 is tapped.
        Do(host, "ad Finished", "tap 64 576", "wait 1s");
        Assert.Equal("3 player HUD PreLaunch", Logic("playerLives") + " " + Logic("turn") + " " + Logic("overlay") + " " + Fresh.Show("Ball", "BallController.gameState"));
        // The revive is saved at once: save complete 1, player lives 3, and turn and ball lock
        // both 0.
        Assert.Equal(new[] { 1, 3, 0, 0 }, new[] { SaveFlag.SaveComplete, SaveFlag.PlayerLives, SaveFlag.Turn, SaveFlag.BallLock }.Select(PlayerPrefs.GetInt));
        Do(host, "move 640 427", "wait 1s", "key Alpha6", "tap 640 427");
        Assert.Equal("InPlay", Fresh.Show("Ball", "BallController.gameState"));
        // This second missed Nuclear serve ends on the summary overlay, not Continue.
        Do(host, "move 0 0", "wait 15s");
        Assert.Equal("CreditsEarned", Logic("overlay"));
        Assert.DoesNotContain(printed, l => l.StartsWith("error:"));
    }

    [Theory]
    [InlineData("Skipped")]
    [InlineData("Failed")]
    public void ASkippedOrFailedAdRevivesNobodyAndLeavesTheAdButtonOffSkipGoesToTheSummary(string result)
    {
        Host host = Play(RuntimePlatform.WindowsEditor, Prefs, Defeat);
        Do(host, "ad " + result, "tap 64 576", "wait 1s");
        // Lives stay at 0, the Continue overlay stays up, and the game is not held for an ad.
        Assert.Equal("0 Continue False", Logic("playerLives") + " " + Logic("overlay") + " " + Logic("adPaused"));
        Assert.Equal("False", Fresh.Show("Interface", "Interface.butContinueWatchAd.enabled"));
        Assert.Contains(Engine.LastGui, g => g.EndsWith("Ad Unavailable"));
        // 896 576 skips to the summary.
        Do(host, "tap 896 576", "wait 1s");
        Assert.Equal("CreditsEarned", Logic("overlay"));
        // A lost match leaves no save to restore.
        Assert.Equal(0, PlayerPrefs.GetInt(SaveFlag.SaveComplete));
    }

    [Fact]
    public void SureOnTheFiveStarPromptRecordsTheRatingOpensTheStoreAndFocusLossGoesToTheMenu()
    {
        // Android, one life: the paddle is dragged to a corner and back onto the ball, served from the
        // launch corner and dragged away.
        Host host = Play(RuntimePlatform.Android, Prefs.Replace("\t12", "\t1") + FiveStar, Start.Concat(new[] { "wait 1s",
            "press 200 200", "move 900 600", "release", "press 700 300", "move 460 140", "release", "wait 30", "tap 100 600", "press 500 300", "move 900 100", "release", "wait 15s",
            "tap 896 576", "wait 3s", "tap 896 576", "wait 1s" }).ToArray());
        // Replace turns "\t12" into "\t1", so val30 holds a single life and one miss ends the
        // match. After the summary's two taps, the rating prompt is up.
        Assert.Equal("Fivestar", Logic("overlay"));
        Do(host, "tap 896 576", "wait 1s");
        // Sure opens the store page, which is printed as a url line.
        Assert.Contains("url: market://details?id=YOUR_ANDROID_PACKAGE_ID", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("val43"));
        // Losing focus while the prompt is up leaves the match and shows the main menu.
        Do(host, "focus off", "wait 1");
        Assert.Equal("NotDisplayed Main", Logic("gameState") + " " + Fresh.Show("Menu", "MenuController.mode"));
    }

    [Fact]
    public void AMatchEndedMidRallyIsRestoredAtTheNextStartAndAFinishedOneIsNot()
    {
        // Match 0 is won with one Power ball served off centre (both power tracks at 5 take 4 lives); in
        // match 1 the enemy's ball is made Bio and missed (a cloud on the player's side), then the player
        // serves an EMP ball and the run ends.
        Play(RuntimePlatform.WindowsEditor, Prefs + "val22\tint\t5\nval23\tint\t5\nval37\tint\t1\n", Start.Concat(new[] {
            "move 678 390", "wait 1s", "key Alpha5", "tap 690 380", "move 640 427", "wait 10s", "click x", "wait 1s", "click x", "wait 3s",
            "key Alpha4", "move 0 0", "wait 7s", "move 640 427", "wait 1s", "key Alpha3", "tap 640 427", "wait 1s", "quit" }).ToArray());
        // The first run is ended, then its final state is read for comparison.
        Engine.End();
        string[] state = Match();
        // The roster and cloud position are left out here and are only compared against the
        // restored run. The expected values are: league Minor, match 1, 11 player lives (the Bio
        // miss took one of 12), 3 opponent lives, the player's turn, an EMP ball and 400 credits.
        Assert.Equal(new[] { "Minor", "1", "11", "3", "player", "EMP", "400" }, state.Take(2).Concat(state.Skip(3).Take(5)));

        // The new run starts from the prefs file the first run wrote, and six seconds later the
        // match is back.
        Host host = Play(RuntimePlatform.WindowsEditor, File.ReadAllText(PlayerPrefs.path), "wait 6s");
        Assert.Equal(state, Match());
        // The restored cloud's timer must read 8, with its particles playing.
        Assert.Equal("8 True", Fresh.Show("Splortch0", "BioSplortch.timer") + " " + Fresh.Show("Splortch0", "ParticleSystem.isPlaying"));
        // The 480 320 tap goes past the pre-game; a missed Nuclear serve then loses the restored
        // match.
        Do(host, "tap 480 320", "move 640 427", "wait 1s", "key Alpha6", "tap 640 427", "move 0 0", "wait 10s", "quit");
        Assert.Equal("PlayerDefeat", Fresh.Show("Ball", "BallController.gameState"));
        Engine.End();

        // A third run on the prefs left after that defeat finds no match to restore and shows the
        // main menu.
        Play(RuntimePlatform.WindowsEditor, File.ReadAllText(PlayerPrefs.path), "wait 6s");
        Assert.Equal("NotDisplayed Main", Logic("gameState") + " " + Fresh.Show("Menu", "MenuController.mode"));
        // printed holds the lines of all three runs.
        Assert.DoesNotContain(printed, l => l.StartsWith("error:"));
    }

    [Fact]
    public void WinningARestoredLastMatchMakesTheChampionAndLeavesNothingToRestore()
    {
        // Round 9 is restored with 3 lives each, and a Power ball served off centre with both
        // power prefs at 5 wins it.
        Play(RuntimePlatform.WindowsEditor, Prefs + "val22\tint\t5\nval23\tint\t5\nSaveFlag_SaveComplete\tint\t1\nSaveFlag_Round\tint\t9\nSaveFlag_PlayerLives\tint\t3\nSaveFlag_EnemyLives\tint\t3\n",
            "wait 6s", "tap 480 320", "move 678 390", "wait 1s", "key Alpha5", "tap 690 380", "wait 4s", "quit");
        // Winning match 9 makes the player the champion.
        Assert.Equal("9 True", Logic("difficulty.match") + " " + Logic("isChampion"));
        Engine.End();
        Play(RuntimePlatform.WindowsEditor, File.ReadAllText(PlayerPrefs.path), "wait 6s");
        // After the champion run nothing is restored, and no match is displayed.
        Assert.Equal("NotDisplayed", Logic("gameState"));
    }

    [Fact]
    public void EachLoadSubsetRestoresWhatSaveGameWrote()
    {
        // Only the first five Start lines run, which leaves the match set up before the two x
        // clicks.
        Play(RuntimePlatform.WindowsPlayer, Prefs, Start.Take(5).ToArray());
        LogicController logic = Part<LogicController>("GameLogic");
        BallController ball = Part<BallController>("Ball");
        // Every saved value is set to a distinct non-default value, so a restore can be told apart
        // from a reset.
        logic.leagueType = LeagueType.Major;
        logic.difficulty.SetLevel(LeagueType.Major, 4);
        logic.playerLives = 7; logic.enemyLives = 2; logic.turn = Team.enemy; logic.creditsEarned = 123;
        ball.SetBallType(BallType.Bio);
        NameGen.Roster[4] = "Zed";
        SkillCalc.enemy.accuracyMag = 0.75f;
        logic.splortcher.StartSplortch(Team.player, 1f, 2f, logic.playerBioBall);
        // Saves with the last argument true; ReportAwake and PrepareRestoreGame then ready the
        // restore, which RestoreSubset applies one part at a time.
        SaveLoad.SaveGame(logic, ball, true);
        SaveLoad.ReportAwake();
        SaveLoad.PrepareRestoreGame(logic, ball, Part<MenuController>("Menu"));

        // Everything is cleared before the restore, so each value checked below can only have come
        // from the save.
        logic.difficulty.SetLevel(LeagueType.Minor, 0);
        NameGen.Roster[4] = "";
        SkillCalc.enemy.accuracyMag = 0;
        logic.playerLives = logic.enemyLives = logic.creditsEarned = 0; logic.turn = Team.player; ball.SetBallType(BallType.Standard); logic.ballLockedDuringReload = false;
        logic.splortcher.StopAll();
        foreach (LoadSubset s in new[] { LoadSubset.Difficulty, LoadSubset.Roster, LoadSubset.AI, LoadSubset.CurGame, LoadSubset.Splortches }) SaveLoad.RestoreSubset(s);
        // Covers the Difficulty, Roster and AI subsets.
        Assert.Equal("Major 4 Zed 0.75", logic.difficulty.tournament + " " + logic.difficulty.match + " " + NameGen.Roster[4] + " " + SkillCalc.enemy.accuracyMag);
        // CurGame brings back the lives, turn, credits and Bio ball, and sets the ball lock to
        // True.
        Assert.Equal("7 2 enemy 123 Bio True", string.Join(" ", logic.playerLives, logic.enemyLives, logic.turn, logic.creditsEarned, ball.type, logic.ballLockedDuringReload));
        // Splortches rebuilds the cloud at the saved x 1 and y 2, with its particles active.
        Assert.Equal("(1.00, 2.00, 1.70) True", Fresh.Show("Splortch0", "Transform.position") + " " + Fresh.Show("Splortch0", "BioSplortch.particleSystemActive"));

        // A save after a won match (enemy lives 0) goes on to the next round and keeps only the lives and credits.
        logic.enemyLives = 0;
        // This time the game is saved with false.
        SaveLoad.SaveGame(logic, ball, false);
        SaveLoad.ReportAwake();
        SaveLoad.PrepareRestoreGame(logic, ball, Part<MenuController>("Menu"));
        SkillCalc.enemy.accuracyMag = 0;
        logic.splortcher.StopAll();
        foreach (LoadSubset s in new[] { LoadSubset.Difficulty, LoadSubset.AI, LoadSubset.Splortches }) SaveLoad.RestoreSubset(s);
        // Match 4 comes back as match 5; the AI accuracy and the cloud are not restored from this
        // save.
        Assert.Equal("Major 5 0 False", logic.difficulty.tournament + " " + logic.difficulty.match + " " + SkillCalc.enemy.accuracyMag + " " + Fresh.Show("Splortch0", "BioSplortch.particleSystemActive"));
    }

    [Theory]
    [InlineData(5, 1)]
    [InlineData(6, 2)]
    public void AdLivesAreAFifthOfTheStartingLivesRoundedUp(int lives, int adLives)
    {
        // GetAdLives reads the starting lives from val30: 5 divided by 5 is 1, and 6 divided by 5
        // is 1.2, rounded up to 2.
        Fresh.Run("val30\tint\t" + lives + "\n");
        Assert.Equal(adLives, new LogicController().GetAdLives());
    }

    [Theory]
    [InlineData("", "Fivestar")]
    [InlineData("val41\tint\t3\n", "None")]      // odd menu-launch count
    public void MenuOnTheSummaryOpensTheFiveStarPromptOnlyWhenItsConditionsHoldNoGoesToTheMenu(string change, string overlay)
    {
        // After the defeat, two taps on 896 576 go through the summary. The first row leaves the
        // FiveStar prefs as they are.
        Host host = Play(RuntimePlatform.WindowsEditor, Prefs + FiveStar + change, Defeat.Concat(new[] { "tap 896 576", "wait 3s", "tap 896 576", "wait 1s" }).ToArray());
        Assert.Equal(overlay, Logic("overlay"));
        // 64 576 is No on the prompt.
        if (overlay == "Fivestar") Do(host, "tap 64 576", "wait 1");
        Assert.Equal("NotDisplayed Main", Logic("gameState") + " " + Fresh.Show("Menu", "MenuController.mode"));
    }
}
