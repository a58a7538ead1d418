/*
 * Checks the player progress kept by CPlayerInfo. This covers first-run seeding, saving and coming
 * back, money limits and the steps of the shown money. It also covers achievements opened by
 * counts and thresholds, ability counts, offline coins, and saving on pause and quit.
 * Fresh.restart clears every static but keeps PlayerPrefs, so whatever comes back after it came
 * from the save.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	private static CPlayerInfo info()
	{
		return CPlayerInfo.getInstance();
	}

	[Fact]
	public void FirstRunSeedsAndASavedGameWithItsCoinsComesBack()
	{
		Fresh.scene("Game");
		Assert.True(info().first);
		Assert.Equal(SetData.sd.initmoney, info().money);
		Assert.Equal(new[] { 1, 1, 1 }, info().abiltiy_count);

		// Upgrades a coin, so the save holds a coinfive to bring back.
		Commands.run("collide coinability0 coin");
		info().money = 321;
		info().eventkind[4] = 7;
		info().achievement[2][14] = 2;
		DeskHoleTrigger.lightcount = 5;
		info().save();

		Fresh.restart("Game");
		Assert.False(info().first);
		Assert.Equal(321, info().money);
		Assert.Equal(7, info().eventkind[4]);
		Assert.Equal(2, info().achievement[2][14]);
		Assert.Equal(5, DeskHoleTrigger.lightcount);
		Assert.Equal(new float[] { 1, 0, 0.1f, 0 }, MainGame.mg.getExObjects());
		Assert.NotNull(GameObject.Find("coinfive"));
	}

	[Fact]
	public void MoneyStaysWithin0And9999AndCoinsPayByName()
	{
		Fresh.scene("Game");
		info().addMoney(-500);
		// 500 taken from the starting money clamps at 0. delMoney at 0 stays at 0.
		Assert.Equal(0, info().money);
		info().delMoney(5);
		Assert.Equal(0, info().money);
		foreach (string coin in new[] { "coin", "coinfive", "cointen", "sliver" })
		{
			info().addMoney(new GameObject(coin));
		}
		// The four coin names together pay 9. A new GameObject of each name is enough.
		Assert.Equal(9, info().money);
		info().addMoney(20000);
		// 20000 clamps at 9999.
		Assert.Equal(9999, info().money);
	}

	[Fact]
	public void ShownMoneyStepsByTheLargestPlaceOfTheGap()
	{
		Fresh.scene("Game");
		info().setMoney(0);
		info().money = 1234;
		int[] steps = new int[7];
		for (int i = 0; i < steps.Length; i++)
		{
			info().setShowMoney();
			steps[i] = info().getShowMoney();
		}
		// Each step adds the largest place of the gap. A gap of 1234 adds 1000. Gaps of 234 and
		// 134 add 100 each. Gaps of 34, 24 and 14 add 10 each. A gap of 4 adds 1.
		Assert.Equal(new[] { 1000, 1100, 1200, 1210, 1220, 1230, 1231 }, steps);
		info().money = 0;
		info().setShowMoney();
		// From 1231 down to 0, the gap's largest place is 1000, giving 231.
		Assert.Equal(231, info().getShowMoney());
	}

	[Fact]
	public void AnUnlockPaysOnceShowsItsTabsMessageAndSaves()
	{
		Fresh.scene("Game");
		int money = info().money;
		info().openArchievement(0, 3);
		info().openArchievement(0, 3);
		// Opening it twice pays 20 only once.
		Assert.Equal(money + 20, info().money);
		Assert.Equal(1f, PlayerPrefsX.GetFloatArray("savedata")[3]);
		Host.Frame();
		Assert.NotNull(GameObject.Find("message0"));
		// The message appears a frame later, faces the camera with forward z at -1, and is gone
		// after 95 more frames.
		Assert.Equal(-1f, GameObject.Find("message0").transform.forward.z, 3);
		Fresh.frames(95);
		Assert.Null(GameObject.Find("message0"));
	}

	[Fact]
	public void CountsEventsLightsAndMoneyOpenTheirAchievementsAtTheirThresholds()
	{
		Fresh.scene("Game");
		info().addLightCount(1);
		Assert.Equal(1, info().achievement[1][6]);
		for (int i = 0; i < 9; i++)
		{
			info().addEventCount(i);
		}
		// Nine kinds counted once each still leave [1][1] shut.
		Assert.Equal(0, info().achievement[1][1]);
		for (int i = 0; i < 20; i++)
		{
			info().addEventCount(9);
		}
		// Twenty more of kind 9 open both [1][1] and [1][2].
		Assert.Equal(1, info().achievement[1][1]);
		Assert.Equal(1, info().achievement[1][2]);
		info().normalcount = 3000;
		info().addMoney(400);
		Assert.Equal(1, info().achievement[2][0]);
		Assert.Equal(1, info().achievement[2][11]);
		// With normalcount at 3000, adding 400 opens [2][0] and [2][11] but not [2][12].
		Assert.Equal(0, info().achievement[2][12]);
	}

	[Fact]
	public void TheTenthOpenedAchievementOpensItsOwn()
	{
		Fresh.scene("Game");
		for (int i = 0; i < 6; i++)
		{
			info().openArchievement(0, i);
		}
		info().openArchievement(1, 0);
		info().openArchievement(1, 3);
		info().openArchievement(2, 3);
		// Nine opened so far, 6 + 2 + 1, so [2][9] is still 0. The tenth opens it.
		Assert.Equal(0, info().achievement[2][9]);
		info().openArchievement(2, 4);
		Assert.Equal(1, info().achievement[2][9]);
	}

	[Fact]
	public void AbilitiesClampAndShowOrHideTheirButton()
	{
		Fresh.scene("Game");
		info().delAbility(1);
		info().delAbility(1);
		// From the seeded 1, two removals clamp at 0 and hide the button.
		Assert.Equal(0, info().abiltiy_count[1]);
		Assert.Null(GameObject.Find("ability1"));
		for (int i = 0; i < 20; i++)
		{
			info().addAbility(1);
		}
		// Twenty additions stop at the cap, and the button and a star show.
		Assert.Equal(SetData.sd.ability_maxcount, info().abiltiy_count[1]);
		Assert.NotNull(GameObject.Find("ability1"));
		Assert.NotNull(GameObject.Find("star"));
	}

	[Fact]
	public void OfflineTimePaysACoinEachThreeMinutesUpTo300()
	{
		Fresh.scene("Game");
		PlayerPrefs.SetString("timecoin", (DateTime.UtcNow - TimeSpan.FromMinutes(10)).Ticks.ToString());
		Fresh.restart("Game");
		// Ten minutes away pays 3 coins, one for each three whole minutes.
		Assert.Equal(SetData.sd.initmoney + 3, info().money);

		info().money = 290;
		info().save();
		PlayerPrefs.SetString("timecoin", (DateTime.UtcNow - TimeSpan.FromHours(2)).Ticks.ToString());
		Fresh.restart("Game");
		// Two hours would pay 40, but money from 290 stops at 300.
		Assert.Equal(300, info().money);
		Commands.run("send GameManager OnApplicationPause false");
		// Resuming right after pays nothing more.
		Assert.Equal(300, info().money);
	}

	[Fact]
	public void PauseAndQuitSaveAndEscapeQuits()
	{
		Fresh.scene("Game");
		info().money = 77;
		Commands.run("send GameManager OnApplicationPause true");
		Assert.Equal(77f, PlayerPrefsX.GetFloatArray("savedata")[39]);
		info().money = 78;
		Commands.run("key Escape");
		Assert.Equal(78f, PlayerPrefsX.GetFloatArray("savedata")[39]);
		// Escape also saves, with the newer 78 now in entry 39, and the host records "quit".
		Assert.Contains("quit", Host.events);
	}
}
