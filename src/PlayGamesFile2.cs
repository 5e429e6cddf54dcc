/*
 * Holds game-service achievement and leaderboard identifiers as string constants, so score
 * achievements and per-mode leaderboards can be referenced by name rather than by literal.
 */
using UnityEngine;

public static class PlayGamesFile2 {
public const string achievement_1000_score = "CggIu9-EXAMPLE";
public const string achievement_2000_score = "CggIu9-EXAMPLE";
public const string leaderboard_two_way_traffic_score = "EXAMPLE";
public const string achievement_3000_score = "CggIu9-EXAMPLE";
public const string leaderboard_one_way_score = "EXAMPLE";
public const string achievement_4000_score = "CggIu9-EXAMPLE";
public const string achievement_5000_score = "CggIu9-EXAMPLE";
public const string leaderboard_timed_mode_score = "EXAMPLE";
public const string leaderboard_score = "CggIu9-EXAMPLE";
}
