/*
 * Checks two PlayerData rules on a fresh state: spending more than is held clamps credits at zero,
 * both in memory and in the val32 pref, and leagues open in a chain where each is unlockable only
 * once the one before it is unlocked.
 */
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void SpendingMoreCreditsThanHeldLeavesZero()
    {
        Fresh.Run("val32\tint\t300\n");
        PlayerData.SpendCredits(500);
        Assert.Equal(0, PlayerData.GetCredits());
        Assert.Equal(0, PlayerPrefs.GetInt("val32"));
    }

    [Fact]
    public void LeagueIsUnlockableOnlyWhenThePreviousOneIsUnlocked()
    {
        Fresh.Run();
        Assert.True(PlayerData.IsLeagueUnlockable(LeagueType.Major));
        Assert.False(PlayerData.IsLeagueUnlockable(LeagueType.Global));
        PlayerData.UnlockLeague(LeagueType.Major);
        Assert.True(PlayerData.IsLeagueUnlockable(LeagueType.Global));
        Assert.False(PlayerData.IsLeagueUnlockable(LeagueType.Sector));
    }
}
