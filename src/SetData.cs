using UnityEngine;

/// <summary>
/// The game's settings; sd is always there.
/// </summary>
public class SetData {
	
	public static SetData sd=new SetData();
	
	/// <summary>
	/// The first run's money, under GameManager's offline cap of 300.
	/// </summary>
	public int initmoney=100;
	
	public int ability_maxcount=9;
	
	/// <summary>
	/// The spins waiting, from 0 to maxslotcount.
	/// </summary>
	public int turncount;
	
	public int maxslotcount=10;
	
	/// <summary>
	/// A spin's hit chance out of 100.
	/// </summary>
	public int percent=10;
	
	/// <summary>
	/// A random reel symbol, one of the 10 frames of a reel's 5x2 sheet.
	/// </summary>
	public int getSlotValue(){
		return Random.Range(0,10);
	}
}
