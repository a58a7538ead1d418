/*
 * Opens the achievements, coin shop, help and about pages and the credits scene, then checks what
 * they draw: the texture, text, rect and uv of each draw the host records. The checks also cover
 * host events and player data. Taps, drags and frames come from Commands and Fresh. Coordinates
 * are for the 480 by 800 default screen unless a test passes 960 by 1600.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PageTests
{
	private static string firstPage()
	{
		// First throws when no help page was drawn, which fails the test.
		return Host.draws.First(d => d.texture.StartsWith("info_page")).texture;
	}

	private static Draw label(string text)
	{
		// Throws when the text was never drawn.
		return Host.draws.First(d => d.text == text);
	}

	[Fact]
	public void AchievementsPageShowsTabsRowsCountersAndCloseMarksNewOnesSeen()
	{
		Fresh.scene("Game");
		CPlayerInfo info = CPlayerInfo.getInstance();
		// State 1 is opened but unseen, and state 2 is seen. The asserts below show this: one new
		// mark, and after closing, [0][0] goes from 1 to 2.
		info.achievement[0][0] = 1;
		info.achievement[0][1] = 2;
		info.eventkind[9] = 3;
		Commands.run("open Achievement");
		Assert.Equal(6, Fresh.drawn("system_titlename00").Count);
		Assert.Single(Fresh.drawn("system_new"));
		// Icon uv x is 0.25 for the two opened rows and 0 for the third, which was never opened.
		Assert.Equal(new[] { 0.25f, 0.25f, 0f }, Fresh.drawn("system_icon").Take(3).Select(d => d.uv.x));

		// The top tap switches tabs, with a button sound, to a tab that draws eight titles.
		Commands.run("tap 240 50");
		Assert.Contains("sound button", Host.events);
		Assert.Equal(8, Fresh.drawn("system_titlename01").Count);
		// The focused third row counts eventkind[9] toward 20: "3/20" right-aligned at 460.
		Assert.Equal(new float[] { 460, 448, 436, 424 }, Fresh.drawn("system_number01").Select(d => d.rect.x));

		Commands.run("tap 360 700");
		// One more frame, because Destroy takes effect only at the end of a frame.
		Host.Frame();
		Assert.Null(GameObject.Find("Achievement"));
		Assert.Equal(2, info.achievement[0][0]);
		// Closing changes only the unseen row. Row 2 was never opened and stays 0.
		Assert.Equal(0, info.achievement[0][2]);
	}

	[Fact]
	public void AchievementsListFollowsTheDragAndSnapsToARow()
	{
		Fresh.scene("Game");
		Commands.run("open Achievement");
		// After a slow 160 px drag upward and 90 frames to settle, the first title rests near y
		// -75 and row 01's effect name is drawn.
		Fresh.slowDrag(240, 500, 240, 340);
		Fresh.frames(90);
		Assert.InRange(Fresh.drawn("system_titlename00")[0].rect.y, -76, -74);
		Assert.Single(Fresh.drawn("system_effectname0001"));

		// A fling back down returns the list to its top, with the first title at 345 and row 00's
		// effect shown.
		Commands.run("drag 240 300 240 500");
		Fresh.frames(90);
		Assert.Equal(345, Fresh.drawn("system_titlename00")[0].rect.y);
		Assert.Single(Fresh.drawn("system_effectname0000"));
	}

	[Fact]
	public void CoinShopScrollsSavesOnPurchaseRefusesPastTheCapAndCloses()
	{
		Fresh.scene("Game");
		Commands.run("open Biling");
		Biling shop = GameObject.Find("Biling").GetComponent<Biling>();
		Assert.Equal(6, Fresh.drawn("igb_titlename00").Count);
		Assert.Single(Fresh.drawn("igb_infoname02"));
		// A slow 105 px drag brings row 03's info into view.
		Fresh.slowDrag(240, 500, 240, 395);
		Fresh.frames(60);
		Assert.Single(Fresh.drawn("igb_infoname03"));

		CPlayerInfo.getInstance().money = 9990;
		Commands.run("tap 350 250");
		// Entry 39 of the save holds the money, as in the pause test, so the tap saved the game.
		Assert.Equal(9990f, PlayerPrefsX.GetFloatArray("savedata")[39]);
		Assert.False(shop.isOverMoney(9));
		// 9990 + 10 would pass the 9999 cap, while 9990 + 9 would not.
		Assert.True(shop.isOverMoney(10));

		Time.timeScale = 0;
		Commands.run("tap 360 700");
		// Closing the shop sets timeScale back to 1 from 0.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HelpPagesTurnOnAFlingOrALongSwipeAndStopAtBothEnds()
	{
		Fresh.scene("Game");
		Commands.run("open Explain");
		// A fling left turns to page 2. Two flings right stop at page 1.
		Commands.run("drag 300 400 100 400");
		Assert.Equal("info_page2", firstPage());
		Commands.run("drag 100 400 300 400");
		Commands.run("drag 100 400 300 400");
		Assert.Equal("info_page1", firstPage());

		Fresh.slowDrag(300, 400, 200, 400);
		// A slow 100 px swipe keeps the page, but a slow 200 px one turns it.
		Assert.Equal("info_page1", firstPage());
		Fresh.slowDrag(300, 400, 100, 400);
		Assert.Equal("info_page2", firstPage());
		for (int i = 0; i < 4; i++)
		{
			Commands.run("drag 300 400 100 400");
		}
		// Four flings from page 2 would pass page 5, but stop there.
		Assert.Equal("info_page5", firstPage());

		Commands.run("tap 400 750");
		Assert.Contains("sound button", Host.events);
	}

	[Fact]
	public void AboutCreditsStartMidScreenOnAnyScreenAndClose()
	{
		Fresh.scene("Game", 960, 1600);
		Commands.run("open About");
		// Half of 1600, the same middle start as on the default screen.
		Assert.InRange(label("3D Coin Pusher").rect.y, 790, 800);
		Commands.run("tap 400 750");
		Host.Frame();
		Assert.Null(GameObject.Find("About"));
	}

	[Fact]
	public void AboutCreditsStartAgainOnlyOnceTheLastLineHasLeft()
	{
		Fresh.scene("Game");
		Commands.run("open About");
		float first;
		float last;
		do
		{
			first = label("3D Coin Pusher").rect.y;
			last = Host.draws.Last(d => d.text != null).rect.y;
			Host.Frame();
		}
		while (label("3D Coin Pusher").rect.y < first);
		Assert.InRange(label("3D Coin Pusher").rect.y, 799, 800);
		// The last line was at -31 to -30 when the credits started again.
		Assert.InRange(last, -31, -30);
	}

	[Fact]
	public void CreditsSceneRisesFromTheBottomStartsAgainAndGoesBackToTitle()
	{
		Fresh.scene("Info", 960, 1600);
		float start = label("Chief Director").rect.y;
		Assert.InRange(start, 1590, 1600);
		Fresh.frames(30);
		// About 50 px in 30 frames.
		Assert.InRange(start - label("Chief Director").rect.y, 49, 51);

		float first;
		float last;
		do
		{
			first = label("Chief Director").rect.y;
			last = label("Omar").rect.y;
			Host.Frame();
		}
		while (label("Chief Director").rect.y < first);
		// The loop ends at the restart, by which time the last name has left the screen.
		Assert.InRange(last, -200, 0);
		Commands.run("tap 60 770");
		// The tap leads to the title scene and to no other.
		Assert.Equal(new[] { "scene Title" }, Host.events.Where(e => e.StartsWith("scene")));
	}
}
