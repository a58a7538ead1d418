using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example builds it, from fresh statics of the game and the stand-in.
/// </summary>
public static class Fresh
{
	/// <summary>A first run: PlayerPrefs cleared.</summary>
	public static void scene(string name, int width = 480, int height = 800)
	{
		reset();
		PlayerPrefs.DeleteAll();
		Screen.width = width;
		Screen.height = height;
		Scenes.start(name);
	}

	/// <summary>A later run: PlayerPrefs kept.</summary>
	public static void restart(string name)
	{
		reset();
		Scenes.start(name);
	}

	private static void reset()
	{
		foreach (Type t in typeof(MainGame).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters)
			{
				continue;
			}
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			}
			// The runtime runs a static constructor once; its code is called again to set the fields' first values.
			if (t.TypeInitializer != null)
			{
				unsafe
				{
					((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
				}
			}
		}
	}

	public static List<Draw> drawn(string texture)
	{
		return Host.draws.FindAll(d => d.texture == texture);
	}

	public static void frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame();
		}
	}

	/// <summary>A slow drag: it stops before the release, so it is no fling.</summary>
	public static void slowDrag(float x1, float y1, float x2, float y2)
	{
		Commands.press(x1, y1);
		Commands.point(x2, y2);
		frames(2);
		Commands.release();
	}
}
