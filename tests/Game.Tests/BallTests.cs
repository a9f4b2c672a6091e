/*
 * Checks the special balls, the shop and the ball prices, partly by scripting matches through the
 * local Play helper and partly by building ball data and prices directly. Scripts are put together
 * from the shared Match, CurvedServe and WinTheFirstMatch arrays with Concat. Results are read
 * from printed "sound:" lines, from "show" lines picked out by Shown, from Fresh.Show after the
 * run, and from PlayerPrefs. Tests that pick a ball with an Alpha key run on the editor platform.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BallTests
{
    // To the first Minor match, past the VS flash and the pre-game: the player's serve.
    static readonly string[] Match = { "wait 5s", "click PlayButton", "wait 2s", "click MinorLeagueButton", "wait 6s", "click x", "wait 1s", "click x", "wait 1s" };
    // A serve while the paddle moves curves past the first opponent.
    static readonly string[] CurvedServe = { "move 600 450", "wait 1s", "press 700 400", "release" };
    // In the editor Alpha5 makes the serve a power ball; with both power upgrades at 5 it takes the
    // opponent's 3 lives at once, and the next match opens with the opponent's serve.
    static readonly string[] WinTheFirstMatch = Match.Concat(new[] { "key Alpha5" }).Concat(CurvedServe).Concat(new[] { "wait 7s", "click x", "wait 1s", "click x" }).ToArray();

    /// <summary>
    /// Runs one scripted game on the given platform after Fresh.Run has reset the statics and
    /// written the prefs, with the first-run pref always put first. Unlike Fresh.Play, it keeps
    /// sending lines after a quit request. It returns every printed line.
    /// </summary>
    static List<string> Play(RuntimePlatform platform, string prefs, IEnumerable<string> script)
    {
        Fresh.Run("val44\tint\t1\n" + prefs);
        // The platform is set after Fresh.Run, whose reset of statics comes first.
        Application.platform = platform;
        List<string> o = new List<string>();
        // Fresh.Run leaves Engine.Output as a no-op, so capture has to be set here, after it.
        Engine.Output = o.Add;
        Host host = new Host();
        host.Start();
        foreach (string line in script) host.Do(line);
        // Engine.End is called before returning; the tests still read values afterwards through
        // Fresh.Show.
        Engine.End();
        return o;
    }

    /// <summary>
    /// Returns the values of the printed "show" lines for one object and member, in order. For
    /// example, "Ball BallController.type = Clown" yields "Clown"; the 3 extra characters skipped
    /// are " = ".
    /// </summary>
    static IEnumerable<string> Shown(List<string> o, string what) { return o.Where(l => l.StartsWith(what + " = ")).Select(l => l.Substring(what.Length + 3)); }

    [Fact]
    public void APowerBallBoughtAndServedByThePlayerTakesTwoOpponentLivesAtOnce()
    {
        // val32, the balance, is set to 100000 for the purchase; the one tap before the curved
        // serve buys the ball.
        List<string> o = Play(RuntimePlatform.WindowsPlayer, "val14\tint\t1\nval22\tint\t5\nval32\tint\t100000\n",
            Match.Concat(new[] { "tap 900 416" }).Concat(CurvedServe).Concat(new[] { "wait 1s" }));
        Assert.Contains("sound: SoundPowerHitPlayer", o);
        // Opponent lives go from 3 to 1 on a single hit, while the player keeps all 3.
        Assert.Equal("1", Fresh.Show("GameLogic", "LogicController.enemyLives"));
        Assert.Equal("3", Fresh.Show("GameLogic", "LogicController.playerLives"));
    }

    [Fact]
    public void AnOpponentsNuclearBallThatScoresEndsTheMatchWithAFlashAndADetonation()
    {
        List<string> o = Play(RuntimePlatform.WindowsEditor, "val22\tint\t5\nval23\tint\t5\nval40\tint\t1\n",
            WinTheFirstMatch.Concat(new[] { "key Alpha6", "move 0 640", "wait 15s" }));
        // Starting at the first nuclear-hit line, the next three printed lines must be exactly the
        // hit, the detonation and the opponent's score, in that order.
        Assert.Equal(new[] { "sound: SoundNuclearHitEnemy", "sound: SoundDetonation", "sound: SoundScoreEnemy" }, o.SkipWhile(l => !l.Contains("NuclearHit")).Take(3));
        Assert.Equal("PlayerDefeat", Fresh.Show("Ball", "BallController.gameState"));
        Assert.Equal("0", Fresh.Show("GameLogic", "LogicController.playerLives"));
        Assert.Equal("3", Fresh.Show("GameLogic", "LogicController.enemyLives"));
        Assert.True(float.Parse(Fresh.Show("NuclearFlash", "FlashController.alpha")) > 0);
    }

    [Fact]
    public void ThePlayersEMPBallDamagesTheOpponentOnlyAndItsShocksUseEveryMaterial()
    {
        // One sample is five waits, then the empFactor of both paddles and the material names of
        // both shock objects. Repeated 300 times below, the samples span the EMP hit and its
        // shocks.
        string[] sample = { "wait 5", "show EnemyPaddle EnemyController.empFactor", "show Paddle PaddleController.empFactor", "show EMPShock Renderer.material.name", "show EMPShockSub Renderer.material.name" };
        List<string> o = Play(RuntimePlatform.WindowsPlayer, "val12\tint\t1\nval19\tint\t2\nval32\tint\t50000\n",
            Match.Concat(new[] { "tap 59 544", "move 640 427", "wait 1s", "tap 640 427" }).Concat(Enumerable.Repeat(sample, 300).SelectMany(s => s)));
        Assert.Contains("sound: SoundEMPHitEnemy", o);
        // At least one sample must show the opponent's factor below 1.
        Assert.Contains(Shown(o, "EnemyPaddle EnemyController.empFactor"), f => float.Parse(f) < 1);
        // Every sample of the player's own factor must read exactly "1".
        Assert.All(Shown(o, "Paddle PaddleController.empFactor"), f => Assert.Equal("1", f));
        // Shock2 only needs to appear on one of the two shock renderers, in any one sample.
        Assert.Contains("Shock2", Shown(o, "EMPShock Renderer.material.name").Concat(Shown(o, "EMPShockSub Renderer.material.name")));
    }

    [Fact]
    public void AnOpponentsEMPWithMoreFrequentErrorsRollsTwiceForThePaddlesFlicker()
    {
        // A restored match: the opponent's EMP has effects level 2 and the paddle keeps half its
        // EMP damage while the serve waits. With two rolls it is out more than a third of the time;
        // one roll alone leaves it out about a quarter of the time.
        List<string> o = Play(RuntimePlatform.WindowsPlayer, "SaveFlag_SaveComplete\tint\t1\nSaveFlag_Round\tint\t3\nSaveFlag_PlayerLives\tint\t3\nSaveFlag_EnemyLives\tint\t3\nSaveFlag_Enemy_EMPEffects\tint\t2\nSaveFlag_PlayerEMPDamage\tfloat\t0.5\n",
            new[] { "wait 6s", "tap 480 320", "wait 1s", "move 0 0" }.Concat(Enumerable.Repeat(new[] { "wait 1", "show Paddle PaddleController.flickeredOut" }, 1200).SelectMany(s => s)));
        Assert.Equal("PreLaunch", Fresh.Show("Ball", "BallController.gameState"));
        // 400 is a third of the 1200 samples, so the count of True must reach a third; the upper
        // bound is the sample count itself.
        Assert.InRange(Shown(o, "Paddle PaddleController.flickeredOut").Count(f => f == "True"), 400, 1200);
    }

    [Fact]
    public void TheShopSellsAnUnlockedBallForOneServeEscapeRefundsItAndAnUnaffordableOneIsNotSold()
    {
        // The 1000 balance covers the 11-credit Clown serve but not the 120,000 Nuclear one.
        List<string> o = Play(RuntimePlatform.WindowsPlayer, "val11\tint\t1\nval15\tint\t1\nval32\tint\t1000\n", Match.Concat(new[] {
            "screen", "tap 900 544", "wait 30", "show GameLogic LogicController.overlay",
            "tap 900 288", "wait 30", "show GameLogic LogicController.overlay", "show Ball BallController.type", "show GameLogic LogicController.ballCreditsStillRefundable", "screen",
            "key Escape", "wait 30", "show GameLogic LogicController.overlay", "show Ball BallController.type" }));
        // Keeps the shop's name and price labels, drawn at x 58 and 646, and cuts each one after
        // the 7-character "a=1.00 " field, leaving just its text.
        List<string> labels = o.Where(l => l.StartsWith("label 58,") || l.StartsWith("label 646,")).Select(l => l.Substring(l.IndexOf("a=1.00 ") + 7)).ToList();
        Assert.Equal(new[] { "Standard Ball", "0 C", "Clown Ball", "11 C", "Nuclear Ball", "120,000 C" }, labels);
        // The overlay is read after opening the shop, after the purchase, and after Escape; Escape
        // brings the shop back while the ball returns to Standard.
        Assert.Equal(new[] { "BallSelect", "HUD", "BallSelect" }, Shown(o, "GameLogic LogicController.overlay"));
        Assert.Equal(new[] { "Clown", "Standard" }, Shown(o, "Ball BallController.type"));
        // After the purchase, the 11 credits are held as refundable.
        Assert.Equal("11", Shown(o, "GameLogic LogicController.ballCreditsStillRefundable").Single());
        // 989 is the 1000 balance less the 11-credit Clown serve.
        Assert.Contains("label 685,10,256,45 a=1.00 989 C", o);
        // After Escape, the stored balance is back to 1000 and nothing is left marked refundable.
        Assert.Equal(1000, PlayerPrefs.GetInt("val32"));
        Assert.Equal(0, PlayerPrefs.GetInt("SaveFlag_CreditsStillRefundable"));
    }

    [Fact]
    public void TheOpponentsFirstClownServePausesOnItsIntroductionUntilOkayOrEscape()
    {
        // WinTheFirstMatch makes the second match open with the opponent's serve. Alpha2 then
        // gives the opponent its first Clown ball, and 896 576 is the intro's Okay.
        List<string> o = Play(RuntimePlatform.WindowsEditor, "val22\tint\t5\nval23\tint\t5\n", WinTheFirstMatch.Concat(new[] {
            "key Alpha2", "wait 10", "show GameLogic LogicController.overlay", "show GameLogic LogicController.paused", "screen",
            "tap 896 576", "wait 10", "show GameLogic LogicController.overlay", "show GameLogic LogicController.paused", "move 0 640", "wait 8s" }).Concat(CurvedServe).Concat(new[] {
            "move 0 640", "wait 7s", "key Alpha3", "wait 10", "show GameLogic LogicController.overlay",
            "key Escape", "wait 10", "show GameLogic LogicController.overlay", "show GameLogic LogicController.paused", "wait 5s" }));
        // There are two introductions: the first is closed by Okay, and the second, for the EMP
        // ball picked by Alpha3 after the player's curved serve, is closed by Escape.
        Assert.Equal(new[] { "NewBall", "HUD", "NewBall", "HUD" }, Shown(o, "GameLogic LogicController.overlay"));
        // Paused is read three times: while the first intro is up, after Okay, and after Escape.
        Assert.Equal(new[] { "True", "False", "False" }, Shown(o, "GameLogic LogicController.paused"));
        Assert.Contains("sound: SoundEMPHitEnemy", o);
        // The intro's label must end with the ball's name.
        Assert.Contains(o, l => l.StartsWith("label") && l.EndsWith(" Clown Ball"));
        Assert.Equal(1, PlayerPrefs.GetInt("val36"));
        Assert.Equal(0, PlayerPrefs.GetInt("val40"));
    }

    [Fact]
    public void ThePlayersClownBallWithLastSecondCurvesCurvesMostlyLateInItsApproachToTheOpponent()
    {
        // One sample is a wait, then the ball's position and its curve value.
        string[] sample = { "wait 1", "show Ball BallController.position", "show Ball BallController.curve" };
        List<string> o = Play(RuntimePlatform.WindowsEditor, "val16\tint\t5\nval17\tint\t5\n",
            Match.Concat(new[] { "key Alpha2" }).Concat(CurvedServe).Concat(Enumerable.Repeat(sample, 100).SelectMany(s => s)));
        List<string> curves = Shown(o, "Ball BallController.curve").ToList();
        // A position prints as "(x, y, z)": the parentheses are trimmed, the text is split on
        // commas, and the third field is z.
        List<float> z = Shown(o, "Ball BallController.position").Select(p => float.Parse(p.Trim('(', ')').Split(',')[2])).ToList();
        // A sample whose curve differs from the one before it marks a curve; the z recorded is
        // where the ball was at that sample.
        List<float> curvedAt = Enumerable.Range(1, curves.Count - 1).Where(i => curves[i] != curves[i - 1]).Select(i => z[i]).ToList();
        // The mean z of the curve points must exceed the midpoint of con.playerz and con.enemyz;
        // if it does not, the z list is printed with the failure.
        Assert.True(curvedAt.Count > 0 && curvedAt.Average() > (con.playerz + con.enemyz) / 2, string.Join(" ", curvedAt));
    }

    /// <summary>
    /// Prints every public property as Name=value, joined by spaces, in the order reflection
    /// returns them; the expected strings below follow that order.
    /// </summary>
    static string Data(object d) { return string.Join(" ", d.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(d))); }

    /// <summary>
    /// Each row gives one level for every upgrade, then the expected Data text for the five ball
    /// types built for the player.
    /// </summary>
    [Theory]
    [InlineData(0, "frequency=0.026666 curve=1 doesntTriggerForAlly=True dodgesPaddle=False straightensOutForAlly=False multipleCurvesPerApproach=False lastSecondCurves=False colorChangeRandom=False extraCurve=False",
        "corrosionPerSecond=0.3 maxCorrosion=0.64 recoveryRate=0.03 splortchRadius=5 splortchDuration=8",
        "speedMod=2 stunTime=0.3 chanceOfStun=0 livesToTake=1 slowsDownForOwner=False doubleStunAccuracyMod=False",
        "maxNavDistance=1 maxControlsDuration=0.5 lostTurnOnScore=False increasedErrorFrequency=False recoveryRate=0.05 paddleResistance=1 damagePerScore=0.33 damagePerHit=0",
        "costMod=1 moneyBackIfLost=False selfProtection=0 enemyProtection=0 noLivesLostWhenProtected=False")]
    [InlineData(5, "frequency=0.13333 curve=2.6 doesntTriggerForAlly=True dodgesPaddle=True straightensOutForAlly=True multipleCurvesPerApproach=True lastSecondCurves=True colorChangeRandom=True extraCurve=True",
        "corrosionPerSecond=0.75 maxCorrosion=0.1 recoveryRate=0.01008 splortchRadius=8 splortchDuration=36",
        "speedMod=6.75 stunTime=0.6 chanceOfStun=0.5 livesToTake=4 slowsDownForOwner=True doubleStunAccuracyMod=True",
        "maxNavDistance=0 maxControlsDuration=0 lostTurnOnScore=True increasedErrorFrequency=True recoveryRate=0.025 paddleResistance=0.5 damagePerScore=0.33 damagePerHit=0.05",
        "costMod=0 moneyBackIfLost=True selfProtection=1 enemyProtection=0.33 noLivesLostWhenProtected=True")]
    public void EachBallsDataAtTheLowestAndTheHighestUpgradeLevels(int level, string clown, string bio, string power, string emp, string nuclear)
    {
        // Writes ten prefs, val16 through val25, all set to the row's level.
        Fresh.Run(string.Concat(Enumerable.Range(16, 10).Select(k => "val" + k + "\tint\t" + level + "\n")));
        // The data objects are built after the prefs are written, and each one is built for
        // Team.player.
        Assert.Equal(new[] { clown, bio, power, emp, nuclear }, new object[] { new ClownBallData(Team.player), new BioBallData(Team.player),
            new PowerBallData(Team.player), new EMPBallData(Team.player), new NuclearBallData(Team.player) }.Select(Data));
    }

    [Fact]
    public void AServeCostsAShareOfWhatTheBallCostAndNuclearHasItsOwnPrice()
    {
        // Runs with no prefs text, which gives an empty prefs file and so the base prices.
        Fresh.Run();
        Assert.Equal(11, PriceCalc.Ball(BallType.Clown));         // 1.1% of the 1,000 unlock
        Assert.Equal(120000, PriceCalc.Ball(BallType.Nuclear));   // 100,000 + 20,000 x 3^0
        Fresh.Run("val16\tint\t5\nval17\tint\t5\nval24\tint\t1\nval25\tint\t2\n");
        Assert.Equal(31572, PriceCalc.Ball(BallType.Clown));      // 0.2% of 15,785,750 from 9 upgrades on
        Assert.Equal(210000, PriceCalc.Ball(BallType.Nuclear));   // (100,000 + 20,000 x 9) x 0.75
        // A new run replaces the whole prefs file, so only val24 is set here.
        Fresh.Run("val24\tint\t5\n");
        Assert.Equal(0, PriceCalc.Ball(BallType.Nuclear));
    }
}
