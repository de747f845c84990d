namespace RouletteGame
{
    /// <summary>
    /// NONE is 0 and MAX is last, so real colours are 1 to MAX-1.
    /// </summary>
    public enum BET_COLOR
    {
        NONE,
        RED,
        BLACK,
        GREEN,
        MAX,
    }

    public enum CHIP_TYPE
    {
        NONE,
        GOLD,
        SILVER,
        BRONZE,
        MAX,
    }

    /// <summary>
    /// Explicit sparse values must keep matching the goods codes they are exchanged as.
    /// </summary>
    public enum GOODS_TYPE
    {
        G = 2,
        Carrot = 4,
        END = 14,
    }
}
