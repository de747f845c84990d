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

/// <summary>
/// Scenes loaded on top of the race scene; the name is the scene name, and the value indexes
/// GlobalSceneControl.SceneData (21 slots), so MAX must stay below 21. NONE = 0, so an additive
/// object that names no scene matches none.
/// </summary>
public enum ADDITIVE_SCENE
{
    NONE,
    GrasslandRacecourse,
    WaterRacecourse,
    DesertRacecourse,
    GrasslandRacecourseNatureV01,
    WaterRacecourseNatureV01,
    GrasslandRacecourseVariationV01,
    GrasslandRacecourseVariationV02,
    GrasslandRacecourseVariationV03,
    WaterRacecourseVariationV01,
    WaterRacecourseVariationV02,
    WaterRacecourseVariationV03,
    Track01,
    TrackStraight,
    CameraData,
    SimulatorUI,
    MAX,
}

/// <summary>
/// Bad habits a horse acts out; the names before DATA_MAX are the flag names XMLParser reads, and
/// MAX is what Horse passes on entering the last 200 m.
/// </summary>
public enum BAD_ACT
{
    Defiance,
    DATA_MAX,
    MAX,
}

/// <summary>
/// Indexes of HorseData.aBadAct.
/// </summary>
public enum BAD_TAG
{
    Startdelay,
    LatedropFlash,
}

/// <summary>
/// Keys of the Balance table; no key is named in code yet, so the table holds MAX = 0 rows.
/// </summary>
public enum BALANCE
{
    MAX,
}

public enum CAM_ANIM_STEP
{
    NONE,
    PLAY,
    END,
}

public enum CAM_MOVE_TYPE
{
    Straight,
    Spline,
    Fixed,
    Select,
}

public enum CAM_TYPE
{
    RaceEnd,
    RaceReplay,
    Race,
    Ceremony,
    Intro,
    PaddockFix,
    PaddockMove,
}

/// <summary>
/// Coat and equipment colours: the server's nColor and equipment colour values, and the names the
/// parts tables use; MAX is the colour count that sizes the parts lists.
/// </summary>
public enum COLOR_CODE
{
    White,
    Gray,
    Black,
    LightBrown,
    Brown,
    DarkBrown,
    Yellow,
    None,
    Red,
    Blue,
    Green,
    Pink,
    Purple,
    SkyBlue,
    MAX,
}

/// <summary>
/// Running order in the race, counted from 1 like Horse.CurGrade.
/// </summary>
public enum HORSE_RANK
{
    Rank1 = 1,
    Rank2,
    Rank3,
    Rank4,
}

/// <summary>
/// Indexes of a horse's section flags (8 slots).
/// </summary>
public enum HORSE_SECTION
{
    Start,
    FirstStageStart,
    SecondStageStart,
    Middle,
    Goal,
    FirstStageEnd,
    SecondStageEnd,
}

/// <summary>
/// Race weather of HorseRace_SIM_RaceInfo.nWeather, as RaceInfo draws it: 0 sun, 1 cloud, 2 rain,
/// 3 heavy rain. It also indexes Defines.strWeather.
/// </summary>
public enum WEATHER
{
    SUN = 0,
    CLOUD = 1,
    RAIN = 2,
    MONSOON = 3,
}
