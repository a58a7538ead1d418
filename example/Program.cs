using System;
using UnityEngine;

/// <summary>
/// Runs one scene: builds it, then reads a command a line and prints what the player would see and
/// hear after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.start(args.Length > 0 ? args[0] : "Logo");
		print();
		string line;
		while (!Host.events.Contains("quit") && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Commands.run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("  cannot: " + e.Message);
			}
			print();
		}
	}

	private static void print()
	{
		foreach (Draw draw in Host.draws)
		{
			Console.WriteLine("  " + draw);
		}
		foreach (string e in Host.events)
		{
			Console.WriteLine("  * " + e);
		}
		Host.events.Clear();
	}
}

/// <summary>
/// The player's input and the game's own calls, each turned into frames of the engine stand-in.
/// </summary>
public static class Commands
{
	public static void run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0])
		{
		case "tap":
			press(num(w[1]), num(w[2]));
			release();
			break;
		case "drag":
			press(num(w[1]), num(w[2]));
			for (int i = 1; i <= 6; i++)
			{
				point(num(w[1]) + (num(w[3]) - num(w[1])) * i / 6f, num(w[2]) + (num(w[4]) - num(w[2])) * i / 6f);
				Host.Frame();
			}
			release();
			break;
		case "key":
			Input.pressed.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			Host.Frame();
			break;
		case "wait":
			for (int i = 0; i < int.Parse(w[1]); i++)
			{
				Host.Frame();
			}
			break;
		case "open":
			open(w[1]);
			Host.Frame();
			break;
		case "send":
			bool flag;
			GameObject target = GameObject.Find(w[1]);
			if (w.Length < 4)
			{
				target.SendMessage(w[2]);
			}
			else
			{
				target.SendMessage(w[2], bool.TryParse(w[3], out flag) ? (object)flag : w[3]);
			}
			Host.Frame();
			break;
		case "collide":
			GameObject.Find(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(w[2]) });
			Host.Frame();
			break;
		default:
			Console.WriteLine("  commands: tap X Y, drag X1 Y1 X2 Y2, key NAME, wait N, open PAGE, send OBJECT METHOD [VALUE], collide A B");
			break;
		}
	}

	/// <summary>
	/// A page, as the game's menu instantiates it.
	/// </summary>
	public static void open(string page)
	{
		GameObject go = new GameObject(page);
		switch (page)
		{
		case "Achievement":
			go.AddComponent<Achievement>();
			break;
		case "Biling":
			go.AddComponent<Biling>();
			break;
		case "Explain":
			go.AddComponent<Explain>();
			break;
		case "About":
			go.AddComponent<AboutPage>().about = new About(new GUISkin(), Camera.mainCamera);
			break;
		}
	}

	private static float num(string s)
	{
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A layout point, 480x800 from the top-left, as the screen's pointer position.
	/// </summary>
	public static void point(float x, float y)
	{
		Input.mousePosition = new Vector3(x / Main.width * Screen.width, (1f - y / Main.height) * Screen.height, 0f);
	}

	public static void press(float x, float y)
	{
		point(x, y);
		Input.held = true;
		Host.Frame();
	}

	public static void release()
	{
		Input.held = false;
		Host.Frame();
	}
}

/// <summary>
/// Drives About, a plain class, through its update and OnGUI until update says it is closed.
/// </summary>
public class AboutPage : MonoBehaviour
{
	public About about;

	private void Update()
	{
		if (about.update())
		{
			Destroy(gameObject);
		}
	}

	private void OnGUI()
	{
		about.OnGUI();
	}
}
