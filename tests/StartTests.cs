/*
 * Each test builds a scene with Fresh.scene and feeds input as text commands through Commands.run.
 * It then checks what was drawn, what PlayerPrefs holds, or the ordered strings in Host.events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsThePickerAndALaterStartSkipsIt()
	{
		Fresh.scene("Logo");
		Assert.Single(Fresh.drawn("button_lang1"));
		// The tap at (240, 480) lands on the second language button, which saves Chinese under the
		// "LANGUAGE" key.
		Commands.run("tap 240 480");
		Assert.Equal((int)SystemLanguage.Chinese, PlayerPrefs.GetInt("LANGUAGE", -1));

		// Restarting keeps PlayerPrefs, so the saved language skips the picker and goes straight
		// to the movie.
		Fresh.restart("Logo");
		Assert.Empty(Fresh.drawn("button_lang0"));
		Assert.Contains("movie 480x800.mp4", Host.events);
	}

	[Fact]
	public void PickerIgnoresATapBesideTheButtons()
	{
		Fresh.scene("Logo");
		// The tap at (240, 400) falls between the buttons, so no key is saved and no event is
		// recorded.
		Commands.run("tap 240 400");
		Assert.False(PlayerPrefs.HasKey("LANGUAGE"));
		Assert.Empty(Host.events);
	}

	[Fact]
	public void MoviePlaysThenTheLoadingScreenAnimatesAndAsksForTitle()
	{
		Fresh.scene("Logo");
		Commands.run("tap 240 320");
		Assert.Equal(new[] { "movie 480x800.mp4", "scene Title" }, Host.events);
		// Seven samples give six distinct UV offsets, and the seventh equals the first. This shows
		// the loading animation loops over six frames.
		float[] frames = new float[7];
		for (int i = 0; i < frames.Length; i++)
		{
			frames[i] = Fresh.drawn("loading").Single().uv.x;
			Host.Frame();
		}
		Assert.Equal(6, frames.Distinct().Count());
		Assert.Equal(frames[0], frames[6]);
	}

	[Fact]
	public void ArtComesFromTheChosenLanguagesFolder()
	{
		Fresh.scene("AdTest");
		ALanguage.getInstace().setLanguage(SystemLanguage.English);
		Assert.Equal("enus", AResources.getLanguagePath());
		ALanguage.getInstace().setLanguage(SystemLanguage.Japanese);
		// Japanese has no folder of its own here and resolves to "zhtw".
		Assert.Equal("zhtw", AResources.getLanguagePath());

		GameObject mesh = new GameObject("mesh");
		Texture scene = new Texture2D(1, 1) { name = "system/button_set00" };
		mesh.AddComponent<MeshRenderer>().material.SetTexture("_MainTex", scene);
		// Adding AResources replaces the 1x1 placeholder texture with the real art. Its width of
		// 110 proves the swap happened.
		mesh.AddComponent<AResources>();
		Texture swapped = mesh.GetComponent<MeshRenderer>().material.GetTexture("_MainTex");
		Assert.Equal("button_set00", swapped.name);
		Assert.Equal(110, swapped.width);
	}

	[Fact]
	public void EveryPageOpensAndClosesInBothLanguages()
	{
		foreach (SystemLanguage language in ALanguage.languagelist)
		{
			foreach (string page in new[] { "Achievement", "Biling", "Explain", "About" })
			{
				Fresh.scene("Game");
				ALanguage.getInstace().setLanguage(language);
				Commands.run("open " + page);
				Assert.NotEmpty(Fresh.drawn("button_set00"));
				// Achievement and Biling have their close button at (360, 700), and the other
				// pages at (400, 750).
				Commands.run(page == "Achievement" || page == "Biling" ? "tap 360 700" : "tap 400 750");
				Host.Frame();
				Assert.Null(GameObject.Find(page));
			}
		}
	}

	[Fact]
	public void TheCameraForTheScreenIsCurrentAndTheOthersAreOff()
	{
		Fresh.scene("AdTest");
		Assert.Equal("camera480800", Camera.mainCamera.name);
		Assert.Null(GameObject.Find("camera480854"));

		// The default screen is 480x800. Here a 600x1024 screen selects the matching camera.
		Fresh.scene("AdTest", 600, 1024);
		Assert.Equal("camera6001024", Camera.mainCamera.name);
	}

	[Fact]
	public void AnUnlistedScreenLeavesEveryCameraOn()
	{
		// A 960x1600 screen matches no camera, so none are switched off.
		Fresh.scene("AdTest", 960, 1600);
		Assert.NotNull(GameObject.Find("camera480854"));
		Assert.NotNull(GameObject.Find("camera7681024"));
	}

	[Fact]
	public void AdTestButtonsSetTheTypeShowRotateAndHideTheBanner()
	{
		Fresh.scene("AdTest");
		// This tap picks the Pad_468x60 banner type, which is drawn at x = 200 on the next frame.
		Commands.run("tap 50 185");
		Host.Frame();
		Assert.Contains(Host.draws, d => d.text == "Pad_468x60" && d.rect.x == 200);
		Commands.run("tap 180 125");
		Commands.run("tap 180 425");
		Commands.run("tap 310 245");
		Commands.run("tap 430 125");
		Assert.Equal(new[] { "banner Pad_468x60 shown at BottomLeft", "banner Pad_468x60 shown at TopRight", "banner rotated to LandscapeRight", "banner hidden" }, Host.events);
	}
}
