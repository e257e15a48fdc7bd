/*
 * The achievements' flags, set and stored by Simulator.CheckAchievement under their own names;
 * Initialize loads them back from PlayerPrefs (1 = unlocked).
 */
using System;
using UnityEngine;

/// <summary>
/// Every flag reads false until Initialize runs, as static bools start false.
/// </summary>
[Serializable]
public class Achievement : MonoBehaviour
{
	[NonSerialized] public static bool UNL_LIEUTENANT;
	[NonSerialized] public static bool UNL_COMMANDER;
	[NonSerialized] public static bool UNL_CAPTAIN;
	[NonSerialized] public static bool UNL_V_ALMIRANT;
	[NonSerialized] public static bool UNL_ALMIRANT;
	[NonSerialized] public static bool UNL_GLORIOUS;
	[NonSerialized] public static bool UNL_MR_ACCURACY_1;
	[NonSerialized] public static bool UNL_MR_ACCURACY_2;
	[NonSerialized] public static bool UNL_SHIELD;
	[NonSerialized] public static bool UNL_COUNTER;

	public static void Initialize()
	{
		// PlayerPrefs.GetInt gives 0 for a key that was never stored, so on a first run every
		// achievement reads as locked. Any stored value other than 1 also reads as locked.
		UNL_LIEUTENANT = PlayerPrefs.GetInt("UNL_LIEUTENANT") == 1;
		UNL_COMMANDER = PlayerPrefs.GetInt("UNL_COMMANDER") == 1;
		UNL_CAPTAIN = PlayerPrefs.GetInt("UNL_CAPTAIN") == 1;
		UNL_V_ALMIRANT = PlayerPrefs.GetInt("UNL_V_ALMIRANT") == 1;
		UNL_ALMIRANT = PlayerPrefs.GetInt("UNL_ALMIRANT") == 1;
		UNL_GLORIOUS = PlayerPrefs.GetInt("UNL_GLORIOUS") == 1;
		UNL_MR_ACCURACY_1 = PlayerPrefs.GetInt("UNL_MR_ACCURACY_1") == 1;
		UNL_MR_ACCURACY_2 = PlayerPrefs.GetInt("UNL_MR_ACCURACY_2") == 1;
		UNL_SHIELD = PlayerPrefs.GetInt("UNL_SHIELD") == 1;
		UNL_COUNTER = PlayerPrefs.GetInt("UNL_COUNTER") == 1;
	}

	public virtual void Main()
	{
	}
}
