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

        /// <summary>
        /// The same goods codes under the names the mail answer uses (1 ticket, 2 G, 3 gem, 4 carrot,
        /// 5 to 8 the four seeds from normal to legendary).
        /// </summary>
        TYPE_TICKET = 1,
        TYPE_G = G,
        TYPE_GEM = 3,
        TYPE_CARROT = Carrot,
        TYPE_MELON_SEED = 5,
        TYPE_CHERRY_SEED = 8,
    }

    /// <summary>
    /// A board zone or a wheel number. NUMBER_n is n, which the colour rule and the wheel result
    /// (nWinNumber, the last-10 record) rely on; 00 is 37. The outside bets (LIST_) are 201 and up,
    /// the values the spin request sends as the bet position.
    /// </summary>
    public enum BET_TYPE
    {
        NONE = -1,
        NUMBER_0 = 0,
        NUMBER_1 = 1,
        NUMBER_2 = 2,
        NUMBER_3 = 3,
        NUMBER_4 = 4,
        NUMBER_5 = 5,
        NUMBER_6 = 6,
        NUMBER_7 = 7,
        NUMBER_8 = 8,
        NUMBER_9 = 9,
        NUMBER_10 = 10,
        NUMBER_11 = 11,
        NUMBER_12 = 12,
        NUMBER_13 = 13,
        NUMBER_14 = 14,
        NUMBER_15 = 15,
        NUMBER_16 = 16,
        NUMBER_17 = 17,
        NUMBER_18 = 18,
        NUMBER_19 = 19,
        NUMBER_20 = 20,
        NUMBER_21 = 21,
        NUMBER_22 = 22,
        NUMBER_23 = 23,
        NUMBER_24 = 24,
        NUMBER_25 = 25,
        NUMBER_26 = 26,
        NUMBER_27 = 27,
        NUMBER_28 = 28,
        NUMBER_29 = 29,
        NUMBER_30 = 30,
        NUMBER_31 = 31,
        NUMBER_32 = 32,
        NUMBER_33 = 33,
        NUMBER_34 = 34,
        NUMBER_35 = 35,
        NUMBER_36 = 36,
        NUMBER_00 = 37,

        LIST_EVEN = 201,
        LIST_ODD,
        LIST_RED,
        LIST_BLACK,
        LIST_1_TO_18,
        LIST_19_TO_36,
        LIST_1_TO_12,
        LIST_13_TO_24,
        LIST_25_TO_36,
        LIST_0_OR_00,

        NUMBER_01 = NUMBER_1,
    }
}
