using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// GameObject.Find gives null for a missing or inactive object, so a wrong name fails here with
	/// a NullReferenceException rather than returning null.
	/// </summary>
	private static T find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void ASureSpinStartsTheReelsInTurnAndShowsOneSymbolOnAll()
	{
		Fresh.scene("Game");
		// With percent at 100, each spin is expected to end with a result other than -1 and a
		// "sound hit". The loop runs twice so that a second spin must repeat the first.
		SetData.sd.percent = 100;
		Roller[] reels = { find<Roller>("reel0"), find<Roller>("reel1"), find<Roller>("reel2") };
		for (int spin = 0; spin < 2; spin++)
		{
			// Cleared on each pass, so the sequence checked below holds this spin's events alone.
			Host.events.Clear();
			Commands.run("send Slot run");
			Assert.False(reels[0].isStop());
			Assert.True(reels[1].isStop());
			// Frames run until the second reel starts. At that moment the third must still be
			// stopped, which shows that the reels start one after another.
			while (reels[1].isStop())
			{
				Host.Frame();
			}
			Assert.True(reels[2].isStop());
			Fresh.frames(300);
			Assert.True(reels.All(r => r.isStop()));
			Assert.NotEqual(-1, find<Slot>("Slot").getResult());
			// "sound cash" events are left out. The rest must come in exactly this order: one
			// turn, three stops, one hit.
			Assert.Equal(new[] { "sound turn", "sound stop", "sound stop", "sound stop", "sound hit" }, Host.events.Where(e => e != "sound cash"));
		}
	}

	[Fact]
	public void TheFiftiethSpinOpensItsAchievement()
	{
		Fresh.scene("Game");
		// Starting at 48, the first run leaves the achievement shut. The second is the fiftieth
		// spin and must set achievement[1][0] to 1.
		CPlayerInfo.getInstance().slotcount = 48;
		Commands.run("send Slot run");
		Assert.Equal(0, CPlayerInfo.getInstance().achievement[1][0]);
		Commands.run("send Slot run");
		Assert.Equal(1, CPlayerInfo.getInstance().achievement[1][0]);
	}

	[Fact]
	public void DigitTurnsToItsGoalBothWaysWrappingPastNineAndZero()
	{
		Fresh.scene("Game");
		Number digit = find<Number>("Number");
		Material up = find<MeshRenderer>("planeup").material;
		digit.setNumber(2, true);
		Fresh.frames(10);
		// The offset is the shown digit over 11, so digit 2 reads 2/11.
		Assert.Equal(2 / 11f, up.mainTextureOffset.x, 4);
		digit.setNumber(8, false);
		float[] shown = new float[16];
		for (int i = 0; i < shown.Length; i++)
		{
			Host.Frame();
			shown[i] = up.mainTextureOffset.x * 11;
		}
		// Offsets times 11, rounded. With false the digit counts down from 2 through 1, 0 and 9 to
		// 8. It shows 10 between each pair of digits and wraps from 0 to 9, taking 13 frames.
		Assert.Equal(new float[] { 2, 10, 1, 1, 10, 0, 0, 10, 9, 9, 10, 8, 8 }, shown.Take(13).Select(f => (float)System.Math.Round(f)));
		// With true it goes the other way, from 8 past 9 and 0 to 1, within 12 frames.
		digit.setNumber(1, true);
		Fresh.frames(12);
		Assert.Equal(1 / 11f, up.mainTextureOffset.x, 4);
	}

	[Fact]
	public void CoinsSoundAsTheySettleThenIgnoreLaterHits()
	{
		Fresh.scene("Game");
		Commands.run("collide coin push0");
		Commands.run("collide coin desk");
		// Cleared so that this coin's hits count as plain collisions, not the upgrade that the
		// next test gets from a firing coin.
		find<Gold>("coinability0").isfire = false;
		Commands.run("collide coinability0 coin");
		Commands.run("collide coinability0 desk");
		// Four collisions, but only two sounds in this order: down2, then down1.
		Assert.Equal(new[] { "sound down2", "sound down1" }, Host.events.Where(e => e != "sound cash"));
	}

	[Fact]
	public void AFiringCoinUpgradesACoinInItsPlace()
	{
		Fresh.scene("Game");
		Vector3 at = GameObject.Find("coin").transform.position;
		// The firing coin replaces coin with coinfive at the same position, with an upward force
		// of 200, and a star appears. Further hits upgrade coinfive and then cointen until sliver
		// stands there. The fourth hit, on sliver, adds no abilitycoin sound, so three are
		// counted.
		Commands.run("collide coinability0 coin");
		GameObject five = GameObject.Find("coinfive");
		Assert.Equal(at, five.transform.position);
		Assert.Equal(200f, five.rigidbody.force.y);
		Assert.Null(GameObject.Find("coin"));
		Assert.NotNull(GameObject.Find("star"));
		Commands.run("collide coinability0 coinfive");
		Commands.run("collide coinability0 cointen");
		Assert.Equal(at, GameObject.Find("sliver").transform.position);
		Commands.run("collide coinability0 sliver");
		Assert.Equal(3, Host.events.Count(e => e == "sound abilitycoin"));
	}

	[Fact]
	public void MusicPlaysMutesSetsBothVolumesAndRepeat()
	{
		Fresh.scene("AdTest");
		MusicPlayer mp = new MusicPlayer(new GameObject("music"));
		AudioClip bgm = new AudioClip { name = "bgm" };
		AudioClip se = new AudioClip { name = "se" };
		AudioSource bgmSource = mp.playBGM(bgm);
		mp.playSE(se);
		AudioSource seSource = mp.playSEReplay(se);
		mp.setBGMMute(true);
		mp.SwitchSEMute();
		mp.playBGM(bgm);
		mp.playSE(se);
		mp.setBGMMute(false);
		mp.setRepeat(false);
		mp.playBGM(bgm);
		// The first BGM loops, and playSEReplay loops too. While both are muted the second BGM and
		// SE calls add no event. With BGM unmuted and repeat off, the BGM plays without looping.
		Assert.Equal(new[] { "sound bgm looping", "sound se", "sound se looping", "sound bgm" }, Host.events);
		mp.setVolume(0.5f);
		Assert.Equal(0.5f, bgmSource.volume);
		Assert.Equal(0.5f, seSource.volume);
		// The volume reaches both sources already returned, and getVolume reports it.
		Assert.Equal(0.5f, mp.getVolume());
	}

	private static void pager()
	{
		Fresh.scene("AdTest");
		new GameObject("pager").AddComponent<TouchMove>();
		// Set after AddComponent. The asserts below read a value of 10 per page: page 1 gives 10
		// and page -2 gives -20.
		TouchMove.SpaceSize = 10;
		TouchMove.PowerVal = 5;
	}

	[Fact]
	public void PagerSwipesAPageOrSnapsToTheNearest()
	{
		pager();
		// A quick 300 px drag is a fling and turns one page.
		Commands.run("drag 100 400 400 400");
		Fresh.frames(60);
		Assert.Equal(1, TouchMove.getPage());
		Assert.Equal(10f, TouchMove.getValue());
		// A slow 100 px drag back does not leave the page, so the value snaps back to 10.
		Fresh.slowDrag(400, 400, 300, 400);
		Fresh.frames(60);
		Assert.Equal(10f, TouchMove.getValue(), 3);
		// A slow 300 px drag does leave it, back to page 0.
		Fresh.slowDrag(400, 400, 100, 400);
		Fresh.frames(60);
		Assert.Equal(0, TouchMove.getPage());
		Assert.Equal(0f, TouchMove.getValue());
		// The same fling at y 100 moves nothing.
		Commands.run("drag 100 100 400 100");
		Fresh.frames(60);
		Assert.Equal(0f, TouchMove.getValue());
		// A tap outside the drag band while a short swipe's page turn is still moving.
		Commands.run("drag 100 400 160 400");
		Commands.run("tap 240 700");
		Fresh.frames(60);
		Assert.Equal(1, TouchMove.getPage());
		Assert.Equal(10f, TouchMove.getValue());
	}

	[Fact]
	public void PagerKeepsToItsRangeAndFixedModeClampsTheDrag()
	{
		pager();
		// Three flings left would reach page -3, but the range stops them at -2.
		TouchMove.PageRange = new Vector2(0, 2);
		for (int i = 0; i < 3; i++)
		{
			Commands.run("drag 400 400 100 400");
		}
		Fresh.frames(60);
		Assert.Equal(-2, TouchMove.getPage());
		Assert.Equal(-20f, TouchMove.getValue());
		// In FIXED mode a 300 px drag leaves the value at -20 on the following frame.
		TouchMove.SetMode(TouchMove.MODE.FIXED);
		Commands.press(400, 400);
		Commands.point(100, 400);
		Host.Frame();
		Assert.Equal(-20f, TouchMove.getValue());
	}

	[Fact]
	public void ButtonTakesItsTexturesSizeAndAnswersATapInsideIt()
	{
		Fresh.scene("AdTest");
		GameObject go = new GameObject("button");
		// Turns the button to face opposite the camera's forward.
		go.transform.forward = -Camera.mainCamera.transform.forward;
		go.AddComponent<MeshRenderer>().material.SetTexture("_MainTex", new Texture2D(100, 50));
		A3DButton button = go.AddComponent<A3DButton>();
		// setSize takes 100 by 50 from the texture set above.
		button.setSize();
		Assert.Equal(100, button.getWidth());
		Assert.Equal(50, button.getHeight());
		Input.mousePosition = new Vector3(285, 420, 0);
		// At x 285 the tap is inside the button and at x 295 outside, so its right edge lies
		// between them.
		Assert.True(button.isDown());
		Input.mousePosition = new Vector3(295, 420, 0);
		Assert.False(button.isDown());
	}

	[Fact]
	public void BarReachesItsPercentWithinASecondFromTheLastGoal()
	{
		Fresh.scene("AdTest");
		GameObject go = new GameObject("bar");
		// A scale of 2 on x stands for 100 percent.
		go.transform.localScale = new Vector3(2, 1, 1);
		A3DBar bar = go.AddComponent<A3DBar>();
		bar.setPercent(50);
		Fresh.frames(15);
		// 15 frames, half a second, is about halfway to 1, which is 50 percent of 2.
		Assert.InRange(go.transform.localScale.x, 0.4f, 0.6f);
		Fresh.frames(20);
		// By frame 35, within a little over a second, it is exactly 1.
		Assert.Equal(1f, go.transform.localScale.x);
		bar.setPercent(100);
		Host.Frame();
		// It starts from the last goal, 1, and has barely moved after one frame. By frame 41 it
		// settles exactly on 2.
		Assert.InRange(go.transform.localScale.x, 1f, 1.1f);
		Fresh.frames(40);
		Assert.Equal(2f, go.transform.localScale.x);
	}
}
