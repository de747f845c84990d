/*
 * Market lists for two mobile platforms plus log levels. Names that would start with a digit carry
 * a leading underscore, since a C# identifier cannot begin with one.
 */
namespace NE.Hsp
{
    public enum HSPAndroidMarkets
    {
        GOOGLE,
        TSTORE,
        _360,
        BAIDU,
        XIAOMI,
        UC,
        BILIBILI,
        FLYME,
        _37,
        RAKUTEN,
        HUAWEI,
        OPPO,
        WANDOU,
        ANZHI,
        OTAKU,
        OTAKUCHANNEL,
    }

    public enum HSPIOSMarkets
    {
        APPLE,
        _91,
    }

    public enum LogLevelType
    {
        DEBUG,
        INFO,
        WARN,
        ERROR,
        /// <summary>
        /// NONE is the highest value, 4, so it sits past ERROR.
        /// </summary>
        NONE,
    }
}
