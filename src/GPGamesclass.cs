/*
 * Holds leaderboard and achievement identifiers as string constants so game-service calls can name
 * them; as const fields, their values are built into the calling code at compile time.
 */
using UnityEngine;

public static class GPGamesclass  
{

	public const string leaderboard_one_way_score = "YOUR_LEADERBOARD_ONE_WAY_ID";
	public const string leaderboard_timed_score = "YOUR_LEADERBOARD_TIMED_ID";
	public const string achievement_a1 = "YOUR_ACHIEVEMENT_A1_ID";
	public const string achievement_a2 = "YOUR_ACHIEVEMENT_A2_ID";
	public const string achievement_a3 = "YOUR_ACHIEVEMENT_A3_ID";
	public const string achievement_a4 = "YOUR_ACHIEVEMENT_A4_ID";
	public const string achievement_a5 = "YOUR_ACHIEVEMENT_A5_ID";
	public const string leaderboard_oncoming_traffic_score = "YOUR_LEADERBOARD_ONCOMING_TRAFFIC_ID";
}
