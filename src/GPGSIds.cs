/*
 * Holds one constant leaderboard identifier string for use by other code.
 */
using UnityEngine;

public static class GPGSIds{

	public const string leaderboard_ultimate_water_slide__water_park_adventure = "LEADERBOARD_ID_PLACEHOLDER";
}
