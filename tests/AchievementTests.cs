/*
 * Checks that GlobalSet.UnlockAchieve records nothing without Steam, and with Steam stores "acv05"
 * and its stat once, ignoring repeats and unknown names.
 */
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AchievementTests
{
	// The callers (MonClose, PCsetUp, haruStand, Ending) call UnlockAchieve on Global_Null's GlobalSet.
	[Fact]
	public void UnlockAchieveStoresEachAchievementOnceAndOnlyWithSteam()
	{
		Engine.Reset();
		// The Steam stats are static, so they are cleared before counting.
		SteamUserStats.Clear();
		GlobalSet global = new GameObject("Global_Null").AddComponent<GlobalSet>();

		SteamManager.Initialized = false;
		global.UnlockAchieve("acv05");
		Assert.Empty(SteamUserStats.achievements);

		// The finally resets this static flag for the tests that follow.
		SteamManager.Initialized = true;
		try
		{
			global.UnlockAchieve("acv05");
			global.UnlockAchieve("acv05");
			global.UnlockAchieve("unknown");
			Assert.Equal(new[] { "acv05" }, SteamUserStats.achievements);
			Assert.Equal(1, SteamUserStats.stats["data05"]);
			Assert.Equal(1, SteamUserStats.storeCount);
		}
		finally { SteamManager.Initialized = false; }
	}
}
