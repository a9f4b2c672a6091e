/*
 * Exercises the path from the menu into a match, then scoring, pausing, the summary, tips and the
 * champion finish, along with the difficulty, credit, roster and opponent-profile tables.
 * StartMatch brings a run to the player's serve with the pointer over the ball. Play then plays
 * the match by mouse, step by step, until a condition holds, reading the live BallController and
 * LogicController at each step. Pointer converts court coordinates into the screen points that
 * move and tap lines take. The table tests call CAIDifficulty, PlayerData, NameGen and SkillCalc
 * directly after a Fresh.Run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// A new run of the start program (first-run message already seen, then the given prefs
    /// text): Play, the league's button, a tap through the VS flash and one through the pre-game,
    /// and the pointer held over the ball. In the league's first match the serve is the
    /// player's: "tap 640 427" serves it with the mouse. What the run prints goes to output.
    /// </summary>
    internal static Host StartMatch(string prefs, string league = "Minor", List<string> output = null, RuntimePlatform platform = RuntimePlatform.WindowsPlayer, int seed = 1)
    {
        Fresh.Run("val44\tint\t1\n" + prefs);
        Application.platform = platform;
        // A seed other than 1 gives a different random run.
        UnityEngine.Random.seed = seed;
        // Output is captured only if the caller asks for it; otherwise it stays the no-op that
        // Fresh.Run set.
        if (output != null) Engine.Output = output.Add;
        Host host = new Host();
        host.Start();
        // 640 427 is what Pointer gives for court point 0, 0.
        foreach (string line in new[] { "wait 5s", "click PlayButton", "wait 2s", "click " + league + "LeagueButton", "wait 3s", "tap 480 320", "wait 1s", "tap 480 320", "wait 1s", "move 640 427", "wait 30" })
            host.Do(line);
        return host;
    }

    /// <summary>
    /// Plays with the mouse for up to the given frames, or until done holds: taps through the VS
    /// flash, the pre-game and a new-ball intro, serves when it is the player's serve, and else
    /// keeps the pointer on the ball a little off its centre, so the returns go wide.
    /// </summary>
    internal static void Play(Host host, int frames, Func<bool> done)
    {
        // These are looked up once, and the loop reads the same live objects at every step.
        BallController ball = Engine.Named("Ball").GetComponent<BallController>();
        LogicController logic = Engine.Named("GameLogic").GetComponent<LogicController>();
        Vector2 aim = new Vector2(0, 0);
        // done is checked before each step, so a condition that already holds runs no step at all.
        for (int i = 0; i < frames && !done(); i++)
        {
            string overlay = Fresh.Show("GameLogic", "LogicController.overlay");
            // 896 576 closes a new-ball intro; that step sends no move.
            if (overlay == "NewBall") { host.Do("tap 896 576"); host.Do("wait 1"); continue; }
            // The VS flash and the pre-game are both passed with the same centre-screen tap.
            if (ball.gameState == PlayState.VsFlash || ball.gameState == PlayState.PreGame) { host.Do("tap 480 320"); continue; }
            bool serve = ball.gameState == PlayState.PreLaunch && logic.turn == Team.player && overlay == "HUD";
            // To serve, the pointer is walked until the paddle (which an EMP hit may throw off) sits on the ball.
            aim = serve ? aim + ((Vector2)ball.position - logic.playerPaddle.paddlePosition) * 0.1f : new Vector2(Math.Sign(ball.position.x + 0.001f) * -0.9f, 0);
            // The aim is an offset from the ball. When serving, each step adds a tenth of the gap
            // from paddle to ball to the aim, so the aim keeps shifting until the paddle sits on
            // the ball. Otherwise the aim is 0.9 toward the centre side of the ball: at x 3 it is
            // -0.9, and the +0.001 makes x 0 count as positive, which gives -0.9 there too.
            string at = Pointer(ball.position.x + aim.x, ball.position.y + aim.y);
            host.Do("move " + at);
            // The tap goes to the same point, and only once isOnBall holds.
            if (serve && logic.playerPaddle.isOnBall()) host.Do("tap " + at);
        }
    }

    // The screen point (from the top left) whose mouse position puts the paddle at court x, y.
    static string Pointer(float x, float y)
    {
        // Court x -8..8 maps linearly to screen x 320..960, and court y -5..5 maps to screen y 640
        // down to about 213. Court 0, 0 gives "640 427". F0 rounds, and the invariant culture
        // keeps the number format from depending on the locale.
        return string.Format(CultureInfo.InvariantCulture, "{0:F0} {1:F0}", ((x + 8) / 16 + 0.5f) / 1.5f * 960, 640 - (y + 5) / 10 / 1.5f * 640);
    }

    /// <summary>
    /// These are looked up on each use, so they follow the current run after a new StartMatch.
    /// </summary>
    static LogicController Logic { get { return Engine.Named("GameLogic").GetComponent<LogicController>(); } }
    static BallController Ball { get { return Engine.Named("Ball").GetComponent<BallController>(); } }

    [Fact]
    public void PlayThenMinorLeagueZoomsOutAndSetsUpTheMatch()
    {
        // The mode is printed 10 waits after the league click, while the menu is still zooming
        // out.
        List<string> output = Fresh.Play("val44\tint\t1\n", "wait 5s", "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 10", "show Menu MenuController.mode", "wait 2s");
        Assert.Contains("Menu MenuController.mode = ZoomOut", output);
        Assert.Equal(GameState.Running, Logic.gameState);
        Assert.Equal("Minor 0", Logic.difficulty.tournament + " " + Logic.difficulty.match);
        // The league has ten distinct opponent names.
        Assert.Equal(10, NameGen.Roster.Distinct().Count());
        Assert.Equal(3, Logic.enemyLives);
        // Two seconds on, the match is in the VS flash.
        Assert.Equal(PlayState.VsFlash, Ball.gameState);
    }

    [Fact]
    public void VersusFlashNamesTheOpponentAndTapsLeadToTheServe()
    {
        Fresh.Play("val44\tint\t1\n", "wait 5s", "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 3s");
        Assert.Equal(NameGen.Roster[0], Fresh.Show("VsOpponentLabel", "TextureLabel.Text"));
        Assert.Equal(NameGen.Roster[0], Fresh.Show("OpponentNameLabel", "TextureLabel.Text"));
        // Three lives each, and the match number material Lives1.
        Assert.Equal("3 3 Lives1", string.Join(" ", new[] { "playerLives", "opponentLives", "gamenumberNumber.renderer.material" }
            .Select(m => Fresh.Show("GameLogic", "LogicController.lifeDisplay." + m))));
        // A new run through StartMatch is then taken to the serve.
        StartMatch("");
        Assert.Equal(PlayState.PreLaunch, Ball.gameState);
        Assert.Equal("True", Fresh.Show("VsFlash", "VsController.ending"));
        // Each letter of a name shows only its glyph's slice of the atlas.
        foreach (Transform letter in Engine.Named("PlayerNameLabel").transform)
        {
            Vector2[] uv = letter.GetComponent<MeshFilter>().mesh.uv;
            // Each letter's UV width must be no more than 0.1 of the atlas.
            Assert.InRange(uv.Max(u => u.x) - uv.Min(u => u.x), 0f, 0.1f);
        }
    }

    [Fact]
    public void LaunchButtonGraphicsAndTextLabelsSitWhereTheirAnchorsPutThem()
    {
        // A UIElement added by name with anchor MiddleCenter and X 0.3 must end up at 0.70, 0.50.
        Fresh.Play("val44\tint\t1\n", "wait 5s", "add Probe UIElement Tex=T Anchor=MiddleCenter X=0.3", "wait 2");
        Assert.Equal("(0.70, 0.50, 0.00)", Fresh.Show("Probe", "Transform.position"));
        GameObject text = new GameObject("Text");
        // A UILabelNew is attached by hand at position 0.6, 0, and two frames run before its place
        // is read.
        Engine.Attach(text, typeof(UILabelNew), c => ((UILabelNew)c).position = new Vector2(0.6f, 0));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("(0.70, 0.50, 0.50)", text.transform.position.ToString());
    }

    [Fact]
    public void MouseAndTouchMoveThePaddleAndServeAndTheMatchIsSaved()
    {
        Host host = StartMatch("");
        host.Do("move 100 427");
        host.Do("wait 30");
        // Screen x 100 pulls the paddle well to the left of centre.
        Assert.True(Logic.playerPaddle.paddlePosition.x < -5);
        host.Do("move 640 427");
        host.Do("wait 30");
        // The tap over the ball serves.
        host.Do("tap 640 427");
        Assert.Equal(PlayState.InPlay, Ball.gameState);
        // Serving saves the match and sets the ball lock.
        Assert.Equal(1, PlayerPrefs.GetInt("SaveFlag_SaveComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveFlag_BallLock"));

        // A drag moves the paddle by twice the screen share dragged times the sensitivity (clamped
        // to 0..1); a tap in the bottom-left corner serves.
        host = StartMatch("", platform: RuntimePlatform.Android);
        foreach (string line in new[] { "press 300 400", "move 900 50", "release", "press 600 200", "move 368 354", "release", "wait 30" }) host.Do(line);
        Assert.Equal(0.5f, Logic.playerPaddle.touchPosition.x, 2);
        Assert.Equal(0.5f, Logic.playerPaddle.touchPosition.y, 2);
        // On Android, the bottom-left tap serves.
        host.Do("tap 100 600");
        Assert.Equal(PlayState.InPlay, Ball.gameState);
    }

    [Fact]
    public void WinningARoundEarnsCreditsAndTheMatchBringsTheNextOpponentLosingItIsGameOver()
    {
        Host host = StartMatch("");
        // Played by mouse until match 1 begins, for at most 20000 steps.
        Play(host, 20000, () => Logic.difficulty.match == 1);
        Assert.True(Logic.difficulty.match == 1, "the first match was not won");
        Assert.Equal(400, PlayerPrefs.GetInt("val32"));  // 80 for each of 3 lives, 2 x 80 for the match
        Assert.Equal(1, PlayerPrefs.GetInt("val6"));
        Assert.Equal(PlayState.VsFlash, Ball.gameState);
        // The next VS flash must name Roster[1].
        Assert.Equal(NameGen.Roster[1], Fresh.Show("VsOpponentLabel", "TextureLabel.Text"));

        // val30 at 1 gives a single life.
        host = StartMatch("val30\tint\t1\n");
        host.Do("tap 640 427");
        host.Do("wait 150");
        // 7.5 is the starting speed for Minor match 0 in the difficulty rows below, and negative z
        // points toward the player.
        Assert.True(Ball.momentum.z < -7.5f);  // the opponent returned it faster than served
        // 10, 10 is far from the ball, so the player misses from here on.
        host.Do("move 10 10");
        // Waits up to 600 times, stopping once the player has no lives left.
        for (int i = 0; i < 600 && Logic.playerLives > 0; i++) host.Do("wait 1");
        host.Do("wait 2s");
        Assert.Equal(PlayState.PlayerDefeat, Ball.gameState);
        Assert.Equal("True", Fresh.Show("GameOver", "AnnouncerAnim.visible"));
    }

    [Fact]
    public void TheOpponentReturnsServesAndPicksSpecialBallsAndTheTenthGalacticOneIsTheArclord()
    {
        // 19 lives in the Galactic league, whose tenth opponent is fixed.
        Host host = StartMatch("val30\tint\t19\nval2\tint\t1\nval3\tint\t1\nval4\tint\t1\nval5\tint\t1\n", "Galactic");
        Assert.Equal("Arclord", NameGen.Roster[9]);
        host.Do("tap 640 427");
        // Played until the ball heads back toward the player.
        Play(host, 300, () => Ball.momentum.z < 0);
        Assert.True(Ball.momentum.z < 0, "the opponent did not return the serve");
        // The player misses: the opponent serves after a delay, with a special ball its profile picks.
        host.Do("move 10 10");
        // Waits until it is the opponent's serve.
        for (int i = 0; i < 3000 && !(Ball.gameState == PlayState.PreLaunch && Logic.turn == Team.enemy); i++) host.Do("wait 1");
        host.Do("wait 10");
        Assert.Equal(PlayState.PreLaunch, Ball.gameState);
        List<string> targets = new List<string>();
        for (int i = 0; i < 3000 && Ball.gameState != PlayState.InPlay; i++)
        {
            // Closes any new-ball intro and records the opponent's launch target at every step.
            host.Do(Fresh.Show("GameLogic", "LogicController.overlay") == "NewBall" ? "tap 896 576" : "wait 1");
            targets.Add(Fresh.Show("EnemyPaddle", "EnemyController.launchPosition"));
        }
        // When its serve delay runs out out of reach, the paddle drifts to one new spot and waits again.
        Assert.DoesNotContain(Enumerable.Range(2, targets.Count - 2), i => targets[i] != targets[i - 1] && targets[i - 1] != targets[i - 2]);
        Assert.Equal(Team.enemy, Logic.turn);
        // The opponent's serve must use a special ball.
        Assert.NotEqual(BallType.Standard, Ball.type);

        // A match saved at the end of the ninth Galactic match goes on to the tenth.
        Fresh.Play("val44\tint\t1\nSaveFlag_SaveComplete\tint\t1\nSaveFlag_Tournament\tint\t4\nSaveFlag_Round\tint\t8\nSaveFlag_PlayerLives\tint\t3\nSaveFlag_EnemyLives\tint\t0\nSaveFlag_Roster_9\tstring\tArclord\n", "wait 6s");
        Assert.Equal("Galactic 9", Logic.difficulty.tournament + " " + Logic.difficulty.match);
        Assert.Equal("Arclord", Fresh.Show("VsOpponentLabel", "TextureLabel.Text"));
        // The Arclord opponent plays in arc mode.
        Assert.Equal("True", Fresh.Show("EnemyPaddle", "EnemyController.isArcMode"));
    }

    [Fact]
    public void PauseButtonEscapeAndFocusLossPauseResumeAndEscapeGoOnQuitShowsTheSummary()
    {
        Host host = StartMatch("");
        host.Do("tap 640 427");
        // 35 35 is the pause button.
        foreach (string line in new[] { "tap 35 35", "wait 1" }) host.Do(line);
        Vector3 at = Ball.position;
        host.Do("wait 1s");
        Assert.Equal("True Pause", Logic.paused + " " + Fresh.Show("GameLogic", "LogicController.overlay"));
        // The ball must not move during the whole paused second.
        Assert.Equal(at, Ball.position);
        // 896 576 resumes.
        foreach (string line in new[] { "tap 896 576", "wait 1" }) host.Do(line);
        Assert.False(Logic.paused);
        host.Do("key Escape");
        Assert.True(Logic.paused);
        host.Do("key Escape");
        Assert.False(Logic.paused);
        // Losing focus pauses the game.
        host.Do("focus off");
        Assert.True(Logic.paused);
        // 64 576 on the pause overlay quits to the summary.
        foreach (string line in new[] { "wait 1s", "tap 64 576", "wait 1" }) host.Do(line);
        Assert.Equal("CreditsEarned", Fresh.Show("GameLogic", "LogicController.overlay"));
    }

    [Fact]
    public void TheSummaryCountsUpToTheEarnedCreditsSavesTheBalanceAndMenuGoesBack()
    {
        Host host = StartMatch("val32\tint\t500\n");
        // Played until one opponent life is taken.
        Play(host, 20000, () => Logic.enemyLives == 2);
        // Escape pauses, and 64 576 then quits to the summary.
        foreach (string line in new[] { "key Escape", "tap 64 576", "wait 1s" }) host.Do(line);
        // Keeps the first summary line, read before the count-up.
        string first = Engine.LastGui.Last();
        host.Do("wait 10s");
        int balance = PlayerPrefs.GetInt("val32");
        Assert.True(balance >= 580);  // 80 for the life taken, plus the accuracy and curve bonuses
        Assert.Contains(Engine.LastGui, l => l.EndsWith(" 80 C"));
        // The last GUI line is the balance, with thousands separators added by tools.Commafy.
        Assert.EndsWith(" " + tools.Commafy(balance) + " C", Engine.LastGui.Last());
        // The line has changed, so the figure counted up.
        Assert.NotEqual(first, Engine.LastGui.Last());
        // 896 576 on the summary goes back to the menu.
        foreach (string line in new[] { "tap 896 576", "wait 1" }) host.Do(line);
        Assert.Equal(GameState.NotDisplayed, Logic.gameState);
        Assert.Equal("Main", Fresh.Show("Menu", "MenuController.mode"));
    }

    [Theory]
    [InlineData("", "Slide right thumb anywhere to move paddle", 1)]
    [InlineData("inputmode\tint\t1\nval45\tint\t3\n", "Giving the ball a good spin is the most useful skill in the game", 4)]
    [InlineData("val45\tint\t6\n", null, 6)]
    public void AMatchShowsTheNextTipAndCountsIt(string prefs, string tip, int counter)
    {
        List<string> output = Fresh.Play("val44\tint\t1\n" + prefs, "wait 5s", "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 3s", "tap 480 320", "wait 1s", "screen");
        // The tip is the label that contains "thumb" or "skill", cut 8 characters past " a=" to
        // skip the alpha field; the result is null when no tip shows.
        Assert.Equal(tip, output.Where(l => l.StartsWith("label") && (l.Contains("thumb") || l.Contains("skill"))).Select(l => l.Substring(l.IndexOf(" a=") + 8)).FirstOrDefault());
        // The counter rises by one each match: unset becomes 1 and 3 becomes 4, but at 6 no tip
        // shows and it stays 6.
        Assert.Equal(counter, PlayerPrefs.GetInt("val45"));
    }

    [Fact]
    public void WinningTheLeaguesLastMatchMakesAChampionWithFireworks()
    {
        // 19 lives from val30; Play then runs for up to 300000 steps, until the champion flag is
        // set.
        Host host = StartMatch("val26\tint\t19\nval30\tint\t19\n");
        Play(host, 300000, () => Logic.isChampion);
        Assert.True(Logic.isChampion);
        host.Do("wait 3s");
        Assert.Equal("True", Fresh.Show("Champion", "AnnouncerAnim.visible"));
        Assert.Equal(10, PlayerPrefs.GetInt("val6"));
        // Firework0 through Firework3 must all be playing.
        Assert.All(Enumerable.Range(0, 4), i => Assert.True(Engine.Named("Firework" + i).GetComponent<ParticleSystem>().isPlaying));
        // 480 320 moves on to the summary.
        foreach (string line in new[] { "tap 480 320", "wait 1" }) host.Do(line);
        Assert.Equal("CreditsEarned", Fresh.Show("GameLogic", "LogicController.overlay"));
    }

    [Theory]
    [InlineData(LeagueType.Minor, 0, 7.5f, 1f)]
    [InlineData(LeagueType.Galactic, 9, 76.7778f, 1535.872f)]
    public void DifficultyGivesTheBallSpeedAndCreditFactorOfTheLeagueAndMatch(LeagueType league, int match, float speed, float credit)
    {
        CAIDifficulty d = new CAIDifficulty();
        d.SetLevel(league, match);
        // Galactic match 9 starts at about 76.78, against 7.5 for Minor match 0.
        Assert.Equal(speed, d.BallStartingSpeed(), 3);
        // Acceleration is the starting speed divided by 380: 7.5 / 380 is about 0.019737.
        Assert.Equal(speed / 380, d.BallAcceleration(), 5);
        Assert.Equal(credit, d.CreditModFromCurrentRound(), 2);
    }

    [Theory]
    [InlineData(0, LeagueType.Minor, 0, 80)]
    [InlineData(5, LeagueType.Global, 5, 7787)]
    public void ARoundVictoryPays80TimesTheCreditRateAndRoundFactors(int creditRate, LeagueType league, int match, int credits)
    {
        // val31 holds the credit rate and val32 the balance, which starts at 100.
        Fresh.Run("val31\tint\t" + creditRate + "\nval32\tint\t100\n");
        CAIDifficulty d = new CAIDifficulty();
        d.SetLevel(league, match);
        // Rate 0 in Minor match 0 pays 80; rate 5 in Global match 5 pays 7787.
        Assert.Equal(credits, PlayerData.ReportCreditGain(ScoreType.RoundVictory, d));
        // The gain is added to the stored balance.
        Assert.Equal(100 + credits, PlayerPrefs.GetInt("val32"));
    }

    [Theory]
    [InlineData(LeagueType.Minor, "Gammon")]
    [InlineData(LeagueType.Galactic, "Arclord")]
    public void EachLeagueHasTenDifferentOpponentsWithAFixedLastOne(LeagueType league, string last)
    {
        Fresh.Run();
        NameGen.BuildRoster(league);
        // Names are compared lower-cased, so two names differing only in case count once.
        Assert.Equal(10, NameGen.Roster.Select(n => n.ToLower()).Distinct().Count());
        Assert.Equal(last, NameGen.Roster[9]);
    }

    [Fact]
    public void EveryLeagueAndMatchGetsAnOpponentProfile()
    {
        Fresh.Run();
        // Lives for match 9, the last match, of each league index 0..4.
        int[] topLives = { 9, 13, 15, 18, 20 };
        for (int league = 0; league < 5; league++)
            for (int match = 0; match < 10; match++)
            {
                // The league index is cast to LeagueType, and each pair sets SkillCalc.enemy.
                SkillCalc.SetEnemySkills((LeagueType)league, match);
                AIProfile p = SkillCalc.enemy;
                Assert.Equal((LeagueType)league + " " + match, p.league + " " + p.level);
                // Matches 0 to 8 need at least one life; match 9 needs its league's exact count.
                Assert.True(match < 9 ? p.lives >= 1 : p.lives == topLives[league], p.league + " " + match + " lives " + p.lives);
                Assert.Equal(p.lives, SkillCalc.lives(Team.enemy));
                // Each profile's priority list has six entries.
                Assert.Equal(6, p.priorityList.Length);
                Assert.True(p.preLaunchDelayLow <= p.preLaunchDelayHigh);
                // The reaction delay for this profile must lie between 0.01 and 0.31.
                Assert.InRange(SkillCalc.enemyReactionDelay(), 0.01f, 0.31f);
            }
    }
}
