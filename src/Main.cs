/*
 * Holds the 480 by 800 layout size that other classes scale against.
 */
using UnityEngine;

public class Main
{
	public static Main instance;

	public static int width = 480;

	public static int height = 800;
}
