/*
 * Builds each named scene's objects and starts the scene. load always makes a Cameras parent
 * holding five cameras with CameraSelect on it, and adds a GameManager in every scene except
 * AdTest. It then fills in the scene chosen by name; game does this for the Game scene from the
 * small builders make, prefab, coin and clip. Objects to be copied later are switched off by
 * prefab and keep their names, which MainGame reads back to tell a copy's kind.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds a scene's objects as Unity would load them from the scene file: named as the scripts look
/// them up, with their inspector values; prefabs stay inactive until instantiated.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Loads the scene, wakes it as Unity starts a scene, and runs its first frame.
	/// </summary>
	public static void start(string scene)
	{
		// load must come first, because StartScene wakes only the objects already built; the Frame
		// after it gives each awake behaviour its Start and first Update.
		load(scene);
		Host.StartScene();
		Host.Frame();
	}

	public static void load(string scene)
	{
		GameObject rig = new GameObject("Cameras");
		foreach (string name in new string[] { "camera320480", "camera480854", "camera480800", "camera6001024", "camera7681024" })
		{
			// Ten units back on z, in front of a scene near z 0 for cameras that look along +z.
			make(name, rig.transform, new Vector3(0f, 0f, -10f)).AddComponent<Camera>();
		}
		rig.AddComponent<CameraSelect>();
		// The GameManager is made before the switch, so an unknown scene name throws with the
		// cameras and GameManager already built.
		if (scene != "AdTest")
		{
			new GameObject("GameManager").AddComponent<GameManager>();
		}
		switch (scene)
		{
		case "Logo":
			GameObject loading = new GameObject("ChangeScene");
			loading.AddComponent<ChangeScene>().FadeTeture = (Texture)Resources.Load("fade_black");
			// Switched off before LogoMovie gets it, so no frame runs ChangeScene until something
			// activates it.
			loading.SetActiveRecursively(false);
			new GameObject("LogoMovie").AddComponent<LogoMovie>().changescene = loading;
			break;
		case "Game":
			game();
			break;
		case "Info":
			Info info = new GameObject("Info").AddComponent<Info>();
			info.TitleSceneName = "Title";
			info.TitleSpace = 40f;
			info.NameSpace = 30f;
			info.equals = "-";
			info.Background = new Texture2D(480, 800) { name = "info_background" };
			info.Title = new string[] { "Chief Director", "Programmer", "Visual Designer" };
			info.Name = new string[] { "Rowan", "-", "Tobin", "-", "Lena", "Omar", "-" };
			info.TextStyle = new GUIStyle();
			info.Button_MenuList_Back = new Rect(0f, 740f, 120f, 60f);
			break;
		case "AdTest":
			new GameObject("TeldatiaADTest").AddComponent<TeldatiaADTest>();
			break;
		default:
			throw new ArgumentException("no scene " + scene);
		}
	}

	private static void game()
	{
		MainGame mg = new GameObject("MainGame").AddComponent<MainGame>();
		mg.ac_button = clip("button");
		mg.ac_abilitycoin = clip("abilitycoin");
		mg.ac_cash = clip("cash");
		// This order gives the kinds that MainGame saves and rebuilds: 0 coin, 1 coinfive, 2
		// cointen; sliver, outside the array, is kind 3.
		mg.coin = new GameObject[] { prefab(coin("coin", Vector3.zero)), prefab(coin("coinfive", Vector3.zero)), prefab(coin("cointen", Vector3.zero)) };
		mg.sliver = prefab(coin("sliver", Vector3.zero));
		make("desk", null, Vector3.zero).tag = "desk";
		mg.push = new GameObject[2];
		for (int i = 0; i < mg.push.Length; i++)
		{
			// Two pushers at x -1 and x 1, from i * 2 - 1, each tagged push with one animation
			// state.
			mg.push[i] = make("push" + i, null, new Vector3(i * 2f - 1f, 0.5f, 2f));
			mg.push[i].tag = "push";
			mg.push[i].AddComponent<Animation>().states.Add(new AnimationState());
		}
		mg.abilitybutton = new GameObject[3];
		mg.message = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			mg.abilitybutton[i] = make("ability" + i, null, new Vector3(i - 1f, -4f, 0f));
			mg.message[i] = make("message" + i, null, new Vector3(0f, 2f, 0f));
			mg.message[i].AddComponent<A3DMessage>();
			prefab(mg.message[i]);
		}
		mg.star = prefab(make("star", null, Vector3.zero));
		new GameObject("Gesture").AddComponent<Gesture>();

		Slot slot = make("Slot", null, new Vector3(0f, 3f, 0f)).AddComponent<Slot>();
		slot.clip_turn = clip("turn");
		slot.clip_hit = clip("hit");
		for (int i = 0; i < 3; i++)
		{
			GameObject reel = make("reel" + i, slot.transform, new Vector3(i - 1f, 3f, 0f));
			reel.AddComponent<Roller>().ac_stop = clip("stop");
			// The first plane rests in the middle, the second one above it, ten plane heights apart.
			for (int j = 0; j < 2; j++)
			{
				GameObject plane = make("plane" + j, reel.transform, new Vector3(i - 1f, 3f + j, 0f));
				plane.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				plane.AddComponent<MeshRenderer>();
			}
		}
		GameObject digit = make("Number", null, new Vector3(0f, 4.5f, 0f));
		make("planeup", digit.transform, digit.transform.position).AddComponent<MeshRenderer>();
		make("planedown", digit.transform, digit.transform.position).AddComponent<MeshRenderer>();
		digit.AddComponent<Number>();

		// Coins lying on the desk: one ready to be upgraded, and an ability coin that fires.
		coin("coin", new Vector3(0f, 0.1f, 0f));
		coin("coinability0", new Vector3(0.5f, 0.1f, 0f)).GetComponent<Gold>().isfire = true;
	}

	private static GameObject make(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	private static GameObject prefab(GameObject go)
	{
		// Switches off the object and all its children and returns the same object, so it can wrap
		// make or coin.
		go.SetActiveRecursively(false);
		return go;
	}

	private static GameObject coin(string name, Vector3 position)
	{
		GameObject go = make(name, null, position);
		go.tag = "coin";
		go.AddComponent<Rigidbody>();
		Gold gold = go.AddComponent<Gold>();
		gold.ac_down1 = clip("down1");
		gold.ac_down2 = clip("down2");
		// A name starting with coinability, as coinability0, gives false; coin, coinfive, cointen
		// and sliver give true.
		gold.isupvalue = !name.StartsWith("coinability");
		return go;
	}

	private static AudioClip clip(string name)
	{
		return new AudioClip { name = name };
	}
}
