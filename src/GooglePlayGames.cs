/*
 * Enumerations for Google Play Games values: invitation and request types, log level, achievement
 * state and type, leaderboard span and collection, and connection state.
 */
using System;

public enum GP_InvitationType
{
    INVITATION_TYPE_REAL_TIME = 0,
    /// <summary>
    /// Takes 1 implicitly, following the explicit 0 above it.
    /// </summary>
    INVITATION_TYPE_TURN_BASED,
};

public enum GPGameRequestType
{
    TYPE_GIFT = 1,
    TYPE_WISH = 2,
}

///
/// Enum define the log level
///
public enum GPLogLevel
{
    VERBOSE = 0,
    INFO    = 1,
    WARNING = 2,
    ERROR   = 3

}

public enum GPAchievementState
{
    STATE_UNLOCKED = 0,
    STATE_REVEALED = 1,
    STATE_HIDDEN = 2,
}

public enum GPAchievementType
{
    TYPE_STANDARD = 0,
    TYPE_INCREMENTAL = 1,
}

public enum GPBoardTimeSpan
{
    /// <summary>
    /// Listed in descending order, but the values are explicit, so TODAY is 0.
    /// </summary>
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0,
}

public enum GPCollectionType
{
    GLOBAL = 0,
    FRIENDS = 1,
}

public enum GPConnectionState
{
    STATE_UNCONFIGURED = 0,
    STATE_DISCONNECTED = 1,
    STATE_CONNECTING = 2,
    STATE_CONNECTED = 3,
}
