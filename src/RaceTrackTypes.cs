/// <summary>
/// Length-named splines use the same lengths as TRACK_LENGTH but start at 1 because of NONE, so
/// their values differ by one.
/// </summary>
public enum SPLINE_TYPE
{
    NONE,
    SPLINE_1000,
    SPLINE_1200,
    SPLINE_1400,
    SPLINE_1700,
    SPLINE_1900,
    SPLINE_2000,
    SPLINE_IN,
    SPLINE_OUT,
    SPLINE_PADDOCK,
    MAX,
}

public enum STRATEGY_COMP
{
    NONE,
    PASSING,
    RUN_AWAY,
    TURN_IN_UP,
    TURN_IN_DOWN,
    GRADE_UP,
    MAX,
}

public enum STRATEGY_TRACK
{
    NONE,
    START_DASH,
    SAVE_STAMINA,
    MIDDLE,
    READY_SPURT,
    SPURT,
    CEREMONY,
    MAX,
}

/// <summary>
/// Unlike SPLINE_TYPE there is no NONE here, so M1000 is 0 and a default value means a 1000 track.
/// </summary>
public enum TRACK_LENGTH
{
    M1000,
    M1200,
    M1400,
    M1700,
    M1900,
    M2000,
    MAX,
}

public enum TRACK_SECTION
{
    NONE,
    S1F,
    S2F,
    S3F,
    M,
    G3F,
    G2F,
    G1F,
    MAX,
}

public enum TRACK_WATER
{
    C6,
    C10,
    C14,
    C19,
    C25,
    MAX,
}

public enum TRACK_WEATHER
{
    TYPE1,
    TYPE2,
    TYPE3,
    TYPE4,
    MAX,
}

public enum WEATHER_TYPE
{
    NONE,
    SUNNY,
    CLOUDY,
    RAINY,
}

/// <summary>
/// One recorded frame of race positions at a given time, with one entry per runner.
/// </summary>
public struct StreamData
{
    public float time;
    public StreamData.PlayerData[] playerData;

    public struct PlayerData
    {
        public float x;
        public float z;
        public float distance;
        public float centerTF;
        /// <summary>
        /// Stored as sbyte, so a strategy value must fit in -128..127.
        /// </summary>
        public sbyte strategy;
        public float offset;
    }
}

public struct Win_BettingInfo
{
    public ENUM_BETTING_TYPE eBetType;
    public float fOdds;
}
