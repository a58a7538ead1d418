/*
 * Survives scene loads and computes the screen-to-layout scale for the 480 by 800 layout. Player
 * data and the timer are saved on quit, on Escape or keypad 1, and when the app pauses; on resume,
 * coins earned while away are added, limited so money is not raised past 300, and isshow is set.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public TimetoCoin time2coin;

	public static bool isshow;

	public static int value;

	public static Vector2 pivotPoint;

	public static Vector2 ScreenScale;

	private static AndroidJavaClass jc;

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		GameManager.ScreenScale.x = (float)Screen.width / Main.width;
		GameManager.ScreenScale.y = (float)Screen.height / Main.height;
		CFitScreen.SetScreenSize(new Vector2(Main.width, Main.height));
	}

	private void Start()
	{
	}

	public static void setVponShow(bool b)
	{
	}

	private void OnApplicationQuit()
	{
		this.time2coin.SaveTime();
		CPlayerInfo.getInstance().save();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Keypad1))
		{
			// Runs the same saving as the quit callback before Application.Quit.
			this.OnApplicationQuit();
			Application.Quit();
		}
	}

	private void OnApplicationPause(bool b)
	{
		if (b)
		{
			CPlayerInfo.getInstance().save();
			this.time2coin.SaveTime();
		}
		else
		{
			this.offlinemoney();
		}
	}

	private void offlinemoney()
	{
		if (this.time2coin == null)
		{
			// Created with a three-minute span if none was assigned.
			this.time2coin = new TimetoCoin(base.gameObject, "timecoin", new TimeSpan(0, 0, 3, 0));
		}
		GameManager.value = this.time2coin.Checkout();
		int maxMoney = 300;
		// Example: with 250 held and 80 earned, the total 330 exceeds 300, so value becomes 50;
		// with 320 held, value becomes 0.
		int total = CPlayerInfo.getInstance().getMoney() + GameManager.value;
		if (total > maxMoney)
		{
			GameManager.value = maxMoney - CPlayerInfo.getInstance().getMoney();
			if (GameManager.value < 0)
			{
				GameManager.value = 0;
			}
		}
		CPlayerInfo.getInstance().addMoney(GameManager.value);
		GameManager.isshow = true;
	}

	public static Vector2 getFixDownPos()
	{
		// Converts the mouse position to layout units with y growing downward; the screen centre
		// maps to (240, 400).
		Vector2 result = Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition);
		result.x *= Main.width;
		result.y = (1f - result.y) * Main.height;
		return result;
	}

	public static Vector2 getFixDownPos(int width, int height)
	{
		Vector2 result = Camera.mainCamera.ScreenToViewportPoint(Input.mousePosition);
		result.x *= width;
		result.y = (1f - result.y) * height;
		return result;
	}
}
