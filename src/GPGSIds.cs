/*
 * Holds public string constants for seventeen achievements and eight leaderboards. Each
 * EACHIEVEMENTINDEX entry has a matching achievement constant, but the declaration order differs
 * from that enum's. No lookup between the enum and these constants is declared, so callers
 * reference the constant names directly.
 */
using System;

/// <summary>
/// All members are const, so their values are copied into each calling assembly at compile time,
/// and editing a value means rebuilding those callers.
/// </summary>
public static class GPGSIds
{
    public const String achievement_benchmarker = "ACHIEVEMENT_BENCHMARKER_ID";
    /// <summary>
    /// The spellings here do not match EACHIEVEMENTINDEX: milage against eELITE_MILLAGE, piece
    /// against ePEICE, and vateran below against eIMPOSSIBLE_VETERAN. Any mapping between the two
    /// therefore has to be written by hand.
    /// </summary>
    public const String achievement_elite_milage = "ACHIEVEMENT_ELITE_MILAGE_ID";
    public const String leaderboard_multiplayer_race_wins = "LEADERBOARD_MULTIPLAYER_RACE_WINS_ID";
    public const String achievement_piece_of_cake = "ACHIEVEMENT_PIECE_OF_CAKE_ID";
    public const String achievement_ecstasy_of_adrenaline = "ACHIEVEMENT_ECSTASY_OF_ADRENALINE_ID";
    public const String achievement_well_that_was_easy = "ACHIEVEMENT_WELL_THAT_WAS_EASY_ID";
    public const String leaderboard_one_way_time_mode_scores = "LEADERBOARD_ONE_WAY_TIME_MODE_SCORES_ID";
    public const String achievement_red_of_extravaganza = "ACHIEVEMENT_RED_OF_EXTRAVAGANZA_ID";
    public const String leaderboard_two_way_infinite_mode_scores = "LEADERBOARD_TWO_WAY_INFINITE_MODE_SCORES_ID";
    public const String achievement_what_are_you_trying_to_prove = "ACHIEVEMENT_WHAT_ARE_YOU_TRYING_TO_PROVE_ID";
    public const String achievement_qualifier = "ACHIEVEMENT_QUALIFIER_ID";
    public const String achievement_cannot_drive_without_licking = "ACHIEVEMENT_CANNOT_DRIVE_WITHOUT_LICKING_ID";
    public const String achievement_impossible_vateran = "ACHIEVEMENT_IMPOSSIBLE_VATERAN_ID";
    public const String achievement_traffic_monster = "ACHIEVEMENT_TRAFFIC_MONSTER_ID";
    public const String achievement_professor_of_speed = "ACHIEVEMENT_PROFESSOR_OF_SPEED_ID";
    public const String leaderboard_driver_scores = "LEADERBOARD_DRIVER_SCORES_ID";
    public const String achievement_speedy = "ACHIEVEMENT_SPEEDY_ID";
    public const String achievement_warm_chocolate = "ACHIEVEMENT_WARM_CHOCOLATE_ID";
    public const String achievement_fast_enough = "ACHIEVEMENT_FAST_ENOUGH_ID";
    public const String leaderboard_max_distance = "LEADERBOARD_MAX_DISTANCE_ID";
    public const String achievement_fast_learner = "ACHIEVEMENT_FAST_LEARNER_ID";
    public const String leaderboard_max_combo_overtakes = "LEADERBOARD_MAX_COMBO_OVERTAKES_ID";
    public const String leaderboard_one_way_infinite_mode_scores = "LEADERBOARD_ONE_WAY_INFINITE_MODE_SCORES_ID";
    public const String leaderboard_two_way_time_mode_scores = "LEADERBOARD_TWO_WAY_TIME_MODE_SCORES_ID";
    public const String achievement_need_some_lubrication = "ACHIEVEMENT_NEED_SOME_LUBRICATION_ID";
}
