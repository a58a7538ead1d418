/*
 * Keeps the player's persistent progress as one lazily created shared object: coins, a displayed
 * coin value that steps toward the real one, per-kind event tallies, coin counters, three ability
 * counts and three groups of one-byte achievement flags. Construction loads state from the
 * "savedata" preference, seeding defaults and saving at once on a first run. Money and event
 * changes check thresholds and call openArchievement, which opens a flag once, pays a reward
 * through addMoney, saves, and may open further group 2 entries. save and load must walk the same
 * field order, because the store is one flat float array.
 */
using System;
using UnityEngine;

public class CPlayerInfo
{
	public int money;

	public int showmoney;

	public int normalcount;

	public int slivercount;

	public int goldcount;

	public int slotcount;

	public int comboeventcount;

	public int continuenoeventcount;

	public int continueeventcount;

	public int lightcount;

	public int allcumulative;

	/// <summary>
	/// Values stored after the fixed fields of the save array; load fills it from that tail.
	/// </summary>
	public float[] data;

	/// <summary>
	/// True only when load found no saved data and seeded defaults.
	/// </summary>
	public bool first;

	/// <summary>
	/// Three ability counts, kept between 0 and SetData.sd.ability_maxcount by addAbility and
	/// delAbility; a new save starts each at 1.
	/// </summary>
	public int[] abiltiy_count = new int[3];

	/// <summary>
	/// Tally per event kind, indexed 0 to 9.
	/// </summary>
	public int[] eventkind = new int[10];

	/// <summary>
	/// Flag groups of 6, 8 and 15 entries, sized in the constructor; 0 means closed and any nonzero
	/// value means open.
	/// </summary>
	public byte[][] achievement = new byte[3][];

	private static CPlayerInfo instance = null;

	private CPlayerInfo()
	{
		// The groups must exist before load, which fills them in place.
		this.achievement[0] = new byte[6];
		this.achievement[1] = new byte[8];
		this.achievement[2] = new byte[15];
		this.load();
	}

	public static CPlayerInfo getInstance()
	{
		if (CPlayerInfo.instance == null)
		{
			CPlayerInfo.instance = new CPlayerInfo();
		}
		return CPlayerInfo.instance;
	}

	/// <summary>
	/// Setting both makes the displayed amount jump at once instead of stepping toward money
	/// through setShowMoney.
	/// </summary>
	public void setMoney(int money)
	{
		this.money = money;
		this.showmoney = money;
	}

	/// <summary>
	/// Counts kinds seen at least once, from 0 to 10.
	/// </summary>
	public int getEventKindCount()
	{
		int count = 0;
		for (int i = 0; i < this.eventkind.Length; i++)
		{
			if (this.eventkind[i] > 0)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Writes 29 flags, 10 event tallies, 10 counters, 3 ability counts and allcumulative in that
	/// order, then any values from MainGame.mg.getExObjects.
	/// </summary>
	public void save()
	{
		int size = this.eventkind.Length;
		// Adds 10 slots for the single counters, money through DeskHoleTrigger.lightcount.
		size += 10;
		for (int i = 0; i < this.achievement.Length; i++)
		{
			for (int j = 0; j < this.achievement[i].Length; j++)
			{
				size++;
			}
		}
		if (MainGame.mg != null)
		{
			// Without MainGame.mg no tail is reserved here or written below.
			this.data = MainGame.mg.getExObjects();
			if (this.data != null)
			{
				size += this.data.Length;
			}
		}
		// Adds the three ability counts plus allcumulative; with no tail the array holds 29 + 10 +
		// 10 + 4 = 53 floats.
		size += 4;
		int pos = 0;
		float[] values = new float[size];
		for (int k = 0; k < this.achievement.Length; k++)
		{
			for (int l = 0; l < this.achievement[k].Length; l++)
			{
				values[pos] = this.achievement[k][l];
				pos++;
			}
		}
		for (int m = 0; m < this.eventkind.Length; m++)
		{
			values[pos] = this.eventkind[m];
			pos++;
		}
		values[pos] = this.money;
		pos++;
		values[pos] = this.normalcount;
		pos++;
		values[pos] = this.slivercount;
		pos++;
		values[pos] = this.goldcount;
		pos++;
		values[pos] = this.slotcount;
		pos++;
		values[pos] = this.lightcount;
		pos++;
		values[pos] = this.comboeventcount;
		pos++;
		values[pos] = this.continuenoeventcount;
		pos++;
		values[pos] = this.continueeventcount;
		pos++;
		// A static counter of another class is saved next to this object's own lightcount.
		values[pos] = DeskHoleTrigger.lightcount;
		pos++;
		for (int n = 0; n < this.abiltiy_count.Length; n++)
		{
			values[pos] = this.abiltiy_count[n];
			pos++;
		}
		values[pos] = this.allcumulative;
		pos++;
		if (MainGame.mg != null)
		{
			float[] extra = MainGame.mg.getExObjects();
			if (extra != null)
			{
				for (int p = 0; p < extra.Length; p++)
				{
					values[pos] = extra[p];
					pos++;
				}
			}
		}
		// Stored under the same key that load tests with PlayerPrefs.HasKey.
		PlayerPrefsX.SetFloatArray("savedata", values);
	}

	public void load()
	{
		// With no save, start from SetData.sd.initmoney coins and one of each ability, then save
		// at once so the next run reads the data back.
		if (!PlayerPrefs.HasKey("savedata"))
		{
			this.money = SetData.sd.initmoney;
			this.abiltiy_count[0] = 1;
			this.abiltiy_count[1] = 1;
			this.abiltiy_count[2] = 1;
			this.first = true;
			this.save();
		}
		else
		{
			this.first = false;
			// Read back in save's exact order; an array shorter than the 53 fixed values throws
			// IndexOutOfRangeException.
			float[] folatArray = PlayerPrefsX.GetFloatArray("savedata");
			int pos = 0;
			for (int i = 0; i < this.achievement.Length; i++)
			{
				for (int j = 0; j < this.achievement[i].Length; j++)
				{
					this.achievement[i][j] = (byte)folatArray[pos];
					pos++;
				}
			}
			for (int k = 0; k < this.eventkind.Length; k++)
			{
				this.eventkind[k] = (int)folatArray[pos];
				pos++;
			}
			this.money = (int)folatArray[pos];
			pos++;
			this.normalcount = (int)folatArray[pos];
			pos++;
			this.slivercount = (int)folatArray[pos];
			pos++;
			this.goldcount = (int)folatArray[pos];
			pos++;
			this.slotcount = (int)folatArray[pos];
			pos++;
			this.lightcount = (int)folatArray[pos];
			pos++;
			this.comboeventcount = (int)folatArray[pos];
			pos++;
			this.continuenoeventcount = (int)folatArray[pos];
			pos++;
			this.continueeventcount = (int)folatArray[pos];
			pos++;
			DeskHoleTrigger.lightcount = (int)folatArray[pos];
			pos++;
			for (int l = 0; l < this.abiltiy_count.Length; l++)
			{
				this.abiltiy_count[l] = (int)folatArray[pos];
				pos++;
			}
			this.allcumulative = (int)folatArray[pos];
			pos++;
			// Anything past the 53 fixed values becomes data; with none, data keeps its current
			// value.
			if (pos < folatArray.Length)
			{
				this.data = new float[folatArray.Length - pos];
				for (int m = 0; m < this.data.Length; m++)
				{
					this.data[m] = folatArray[pos];
					pos++;
				}
			}
		}
	}

	/// <summary>
	/// Needs MainGame.mg set and an index from 0 to 2; after capping, it refreshes that ability's
	/// button and plays its star effect.
	/// </summary>
	public void addAbility(int index)
	{
		this.abiltiy_count[index]++;
		if (this.abiltiy_count[index] > SetData.sd.ability_maxcount)
		{
			this.abiltiy_count[index] = SetData.sd.ability_maxcount;
		}
		MainGame.mg.setAbilityButtonShow(index);
		MainGame.mg.playStar(index);
	}

	/// <summary>
	/// Floors at 0 and refreshes the button, with no star effect.
	/// </summary>
	public void delAbility(int index)
	{
		this.abiltiy_count[index]--;
		if (this.abiltiy_count[index] < 0)
		{
			this.abiltiy_count[index] = 0;
		}
		MainGame.mg.setAbilityButtonShow(index);
	}

	public void openGameCenter(int kind, int index)
	{
	}

	/// <summary>
	/// Acts only on a closed flag, so each entry pays once: set the flag, show the group's message,
	/// pay the reward (unlisted indexes pay nothing), save, then count open flags.
	/// </summary>
	public void openArchievement(int kind, int index)
	{
		if (this.achievement[kind][index] == 0)
		{
			// Set before the reward because addMoney and the tally below call back into this
			// method, and an open flag stops the same entry from running twice.
			this.achievement[kind][index] = 1;
			MainGame.mg.addShowMessage(kind);
			if (kind == 0)
			{
				switch (index)
				{
				case 0:
					this.addMoney(10);
					break;
				case 1:
					this.addMoney(10);
					break;
				case 2:
					this.addMoney(10);
					break;
				case 3:
					this.addMoney(20);
					break;
				case 4:
					this.addMoney(20);
					break;
				case 5:
					this.addMoney(20);
					break;
				}
			}
			else if (kind == 1)
			{
				switch (index)
				{
				case 0:
					this.addMoney(10);
					break;
				case 1:
					this.addMoney(10);
					break;
				case 2:
					this.addMoney(100);
					break;
				case 3:
					this.addMoney(10);
					break;
				}
			}
			else if (kind == 2)
			{
				switch (index)
				{
				case 0:
					this.addMoney(10);
					break;
				case 1:
					this.addMoney(20);
					break;
				case 2:
					this.addMoney(30);
					break;
				case 3:
					this.addMoney(10);
					break;
				case 4:
					this.addMoney(20);
					break;
				case 6:
					this.addMoney(25);
					break;
				case 9:
					this.addMoney(50);
					break;
				case 10:
					this.addMoney(100);
					break;
				case 11:
					this.addMoney(10);
					break;
				case 12:
					this.addMoney(25);
					break;
				case 14:
					this.addMoney(50);
					break;
				}
			}
			this.openGameCenter(kind, index);
			this.save();
			// The tally counts every opened flag of every group.
			int opened = 0;
			for (int i = 0; i < this.achievement.Length; i++)
			{
				for (int j = 0; j < this.achievement[i].Length; j++)
				{
					if (this.achievement[i][j] > 0)
					{
						opened++;
					}
				}
			}
			// Example: opening a tenth flag gives 10 and opens group 2 entry 9, whose own call
			// counts 11; the chain stops because entry 9 is by then open.
			if (opened >= 10)
			{
				this.openArchievement(2, 9);
			}
			if (opened >= 30)
			{
				this.openArchievement(2, 10);
			}
		}
	}

	public int getSlowCount()
	{
		return SetData.sd.turncount;
	}

	/// <summary>
	/// Each call adds one: a lightcount of 1 opens group 1 entry 6, and 500 opens entry 7.
	/// </summary>
	public void addLightCount(int count)
	{
		this.lightcount++;
		if (this.lightcount >= 1)
		{
			this.openArchievement(1, 6);
		}
		if (this.lightcount >= 500)
		{
			this.openArchievement(1, 7);
		}
	}

	public int getMoney()
	{
		return this.money;
	}

	/// <summary>
	/// Floors at 0, so spending more than is held leaves 0.
	/// </summary>
	public void delMoney(int count)
	{
		this.money -= count;
		if (this.money < 0)
		{
			this.money = 0;
		}
	}

	/// <summary>
	/// Maps coin object names to values: coin 1, coinfive 3, cointen 5; any other name adds
	/// nothing.
	/// </summary>
	public void addMoney(UnityEngine.GameObject gb)
	{
		if (gb.name.Equals("coin"))
		{
			this.addMoney(1);
		}
		else if (gb.name.Equals("coinfive"))
		{
			this.addMoney(3);
		}
		else if (gb.name.Equals("cointen"))
		{
			this.addMoney(5);
		}
	}

	/// <summary>
	/// Plays the cash sound when MainGame.mg exists, adds count (floored at 0), checks counter and
	/// money thresholds, and only then caps at 9999. Example: 9990 plus 20 is 10010, which opens
	/// group 2 entry 14 if closed, so a nested call adds its 50, and the result is cut to 9999.
	/// </summary>
	public void addMoney(int count)
	{
		if (MainGame.mg != null)
		{
			MainGame.mg.playCash();
		}
		this.money += count;
		if (this.money < 0)
		{
			this.money = 0;
		}
		if (this.normalcount >= 3000)
		{
			this.openArchievement(2, 0);
		}
		if (this.normalcount >= 10000)
		{
			this.openArchievement(2, 1);
		}
		if (this.normalcount >= 50000)
		{
			this.openArchievement(2, 2);
		}
		if (this.slivercount >= 100)
		{
			this.openArchievement(2, 3);
		}
		if (this.slivercount >= 1000)
		{
			this.openArchievement(2, 4);
		}
		if (this.slivercount >= 10000)
		{
			this.openArchievement(2, 5);
		}
		if (this.goldcount >= 100)
		{
			this.openArchievement(2, 6);
		}
		if (this.goldcount >= 5000)
		{
			this.openArchievement(2, 7);
		}
		if (this.goldcount >= 10000)
		{
			this.openArchievement(2, 8);
		}
		if (this.money >= 500)
		{
			this.openArchievement(2, 11);
		}
		if (this.money >= 1500)
		{
			this.openArchievement(2, 12);
		}
		if (this.money >= 2500)
		{
			this.openArchievement(2, 13);
		}
		if (this.money >= 5000)
		{
			this.openArchievement(2, 14);
		}
		if (this.money > 9999)
		{
			this.money = 9999;
		}
	}

	/// <summary>
	/// Changes SetData.sd.turncount, which getSlowCount returns, clamped to 0 through
	/// SetData.sd.maxslotcount.
	/// </summary>
	public void addSlotCount(int count)
	{
		SetData.sd.turncount += count;
		if (SetData.sd.turncount > SetData.sd.maxslotcount)
		{
			SetData.sd.turncount = SetData.sd.maxslotcount;
		}
		if (SetData.sd.turncount < 0)
		{
			SetData.sd.turncount = 0;
		}
	}

	public int getShowMoney()
	{
		return this.showmoney;
	}

	/// <summary>
	/// Moves showmoney one step toward money by the largest of 1000, 100, 10 or 1 that fits the
	/// gap, so it never overshoots. Example: from 0 toward 1234 takes 10 calls: +1000, +100 twice,
	/// +10 three times, +1 four times.
	/// </summary>
	public void setShowMoney()
	{
		if (this.money > this.showmoney)
		{
			if (this.money - this.showmoney >= 1000)
			{
				this.showmoney += 1000;
			}
			else if (this.money - this.showmoney >= 100)
			{
				this.showmoney += 100;
			}
			else if (this.money - this.showmoney >= 10)
			{
				this.showmoney += 10;
			}
			else
			{
				this.showmoney++;
			}
		}
		else if (this.money < this.showmoney)
		{
			if (this.showmoney - this.money >= 1000)
			{
				this.showmoney -= 1000;
			}
			else if (this.showmoney - this.money >= 100)
			{
				this.showmoney -= 100;
			}
			else if (this.showmoney - this.money >= 10)
			{
				this.showmoney -= 10;
			}
			else
			{
				this.showmoney--;
			}
		}
	}

	/// <summary>
	/// Index must be 0 to 9. Opens group 1 entry 1 once every kind is nonzero, and entries 2 to 5
	/// when kinds 9, 5, 2 and 6 reach 20, 30, 40 and 30.
	/// </summary>
	public void addEventCount(int index)
	{
		this.eventkind[index]++;
		bool allSeen = true;
		for (int i = 0; i < this.eventkind.Length; i++)
		{
			if (this.eventkind[i] == 0)
			{
				allSeen = false;
			}
		}
		if (allSeen)
		{
			this.openArchievement(1, 1);
		}
		if (this.eventkind[9] >= 20)
		{
			this.openArchievement(1, 2);
		}
		if (this.eventkind[5] >= 30)
		{
			this.openArchievement(1, 3);
		}
		if (this.eventkind[2] >= 40)
		{
			this.openArchievement(1, 4);
		}
		if (this.eventkind[6] >= 30)
		{
			this.openArchievement(1, 5);
		}
	}

	/// <summary>
	/// Sets every flag with no reward, message or save.
	/// </summary>
	public void openAll()
	{
		for (int i = 0; i < this.achievement.Length; i++)
		{
			for (int j = 0; j < this.achievement[i].Length; j++)
			{
				this.achievement[i][j] = 1;
			}
		}
	}

	/// <summary>
	/// Clears every flag with no save.
	/// </summary>
	public void closeAll()
	{
		for (int i = 0; i < this.achievement.Length; i++)
		{
			for (int j = 0; j < this.achievement[i].Length; j++)
			{
				this.achievement[i][j] = 0;
			}
		}
	}

	/// <summary>
	/// Group 1 entries 3, 4 and 5 act as on/off switches read here and below.
	/// </summary>
	public bool isExStoreTime()
	{
		return this.achievement[1][3] > 0;
	}

	public bool isAngleBox()
	{
		return this.achievement[1][4] > 0;
	}

	public bool isVibrate()
	{
		return this.achievement[1][5] > 0;
	}

	/// <summary>
	/// Returns 30 once group 2 entry 13 is open, otherwise 60.
	/// </summary>
	public int getAddMoneyTime()
	{
		if (this.achievement[2][13] > 0)
		{
			return 30;
		}
		return 60;
	}
}
