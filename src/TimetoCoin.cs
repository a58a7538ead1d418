using System;
using UnityEngine;

/// <summary>
/// Pays one coin for each whole span of time that passed between SaveTime and Checkout, kept in
/// PlayerPrefs under the key.
/// </summary>
public class TimetoCoin
{
	private string key;

	private TimeSpan span;

	public TimetoCoin(GameObject gameobject, string key, TimeSpan span)
	{
		this.key = key;
		this.span = span;
	}

	public void SaveTime()
	{
		PlayerPrefs.SetString(this.key, DateTime.UtcNow.Ticks.ToString());
	}

	/// <summary>
	/// 0 when no time is stored. The current time is stored, so that no time is paid twice.
	/// </summary>
	public int Checkout()
	{
		int coin = 0;
		if (PlayerPrefs.HasKey(this.key))
		{
			long passed = DateTime.UtcNow.Ticks - long.Parse(PlayerPrefs.GetString(this.key));
			coin = (int)Math.Max(0L, passed / this.span.Ticks);
		}
		this.SaveTime();
		return coin;
	}
}
