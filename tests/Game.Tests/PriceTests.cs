/*
 * Pins PriceCalc prices for paddle, ball and league purchases. It fixes the values at the first
 * and the last level, and shows that a ball's two tracks share one ladder, so a purchase on either
 * track raises both. It also checks that each upgrade type's downgrade price equals what its last
 * purchase cost.
 */
using System;
using Xunit;

public class PriceTests
{
    [Fact]
    public void PricesAtTheFirstAndTheLastLevel()
    {
        Fresh.Run();
        Assert.Equal(400, PriceCalc.Upgrade(UpgradeType.PaddleSpin));
        Assert.Equal(4200, PriceCalc.Upgrade(UpgradeType.Lives));
        Assert.Equal(750, PriceCalc.BallUpgrade(UpgradeType.ClownAI));
        Assert.Equal(5000, PriceCalc.LeagueUnlock(LeagueType.Major));
        // The second run seeds stored levels through prefs, so the same calls return the top
        // prices.
        Fresh.Run("val28\tint\t19\nval30\tint\t19\nval16\tint\t5\nval17\tint\t4\n");
        Assert.Equal(30000000, PriceCalc.Upgrade(UpgradeType.PaddleSpin));
        Assert.Equal(40000000, PriceCalc.Upgrade(UpgradeType.Lives));
        Assert.Equal(8000000, PriceCalc.BallUpgrade(UpgradeType.ClownThrusters));
        Assert.Equal(500000, PriceCalc.LeagueUnlock(LeagueType.Galactic));
    }

    [Theory]
    [InlineData(UpgradeType.ClownAI, UpgradeType.ClownThrusters, 750, 1500, 5000)]
    [InlineData(UpgradeType.NuclearCost, UpgradeType.NuclearResist, 750000, 1500000, 3000000)]
    public void BothTracksOfABallClimbOnePriceLadder(UpgradeType left, UpgradeType right, int first, int second, int third)
    {
        Fresh.Run();
        Assert.Equal(first, PriceCalc.BallUpgrade(right));
        PlayerData.Upgrade(left);
        Assert.Equal(second, PriceCalc.BallUpgrade(left));
        Assert.Equal(second, PriceCalc.BallUpgrade(right));
        PlayerData.Upgrade(right);
        // In the ClownAI case, the right track starts at 750, one left buy moves both tracks to
        // 1,500, and a right buy then moves the left to 5,000.
        Assert.Equal(third, PriceCalc.BallUpgrade(left));
    }

    [Fact]
    public void ARefundGivesBackThePricePaid()
    {
        Fresh.Run();
        foreach (UpgradeType type in Enum.GetValues(typeof(UpgradeType)))
        {
            // Relies on enum order: every type declared before PaddleSpin is priced as a ball
            // upgrade.
            bool ball = type < UpgradeType.PaddleSpin;
            for (int i = 0; i < 3; i++)
            {
                int paid = ball ? PriceCalc.BallUpgrade(type) : PriceCalc.Upgrade(type);
                PlayerData.Upgrade(type);
                Assert.Equal(paid, ball ? PriceCalc.BallDowngrade(type) : PriceCalc.Downgrade(type));
            }
        }
    }
}
