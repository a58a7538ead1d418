using UnityEngine;

/// <summary>
/// Holds the count of lights that CPlayerInfo saves and loads.
/// </summary>
public class DeskHoleTrigger : MonoBehaviour {
	
	public static int lightcount;
}
