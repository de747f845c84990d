/*
 * Defines serializable message classes for a horse-race feature, each of which converts its public
 * fields to and from a binary stream. Every class follows the same protocol: GetLength predicts
 * the byte count, Save writes the fields, and Load reads them back, all three in one fixed order.
 * Unless the sub-message flag is set, each message is preceded by its 4-byte ID in network byte
 * order, and Load rejects any other ID. HorseRace_SyncTotalInfo embeds a HorseRace_SyncInfo and a
 * HorseRace_AdditionalSyncInfo and delegates their bytes to the Serializer.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 말경주
/// </summary>
public sealed class HorseRace_UserBettingInfo : IMessage
{
    /// <summary>
    /// Wire identifier for this message. Save writes it as the header and Load compares the
    /// incoming header against it, so both peers must use the same value.
    /// </summary>
    public const int nMsgID = 139536522;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "HorseRace_UserBettingInfo";
    }

    /// <summary>
    /// The result must equal the bytes Save writes. It adds each field's size in Save's order, and
    /// the header's size only when the message is not embedded in another.
    /// </summary>
    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        msgLen += Serializer.GetIntLength(nBettingType);
        msgLen += Serializer.GetIntLength(nBettingCount);
        msgLen += Serializer.GetIntLength(nHorseNo1);
        msgLen += Serializer.GetIntLength(nHorseNo2);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            // IPAddress.HostToNetworkOrder makes the ID big-endian, and BinaryWriter.Write(int)
            // emits it as 4 bytes. An ID of 1 goes out as 00 00 00 01 on any host.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Field order here is the wire format. It must stay identical in GetLength and Load, or
        // every later field on the reading side is misaligned.
        Serializer.SaveInt(stream, nBettingType);
        Serializer.SaveInt(stream, nBettingCount);
        Serializer.SaveInt(stream, nHorseNo1);
        Serializer.SaveInt(stream, nHorseNo2);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // BinaryReader.ReadInt32 decodes little-endian, so NetworkToHostOrder is needed to
            // undo the big-endian header. The bytes 00 00 00 01 become 1 again. Without it, the
            // check below fails on little-endian hosts.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a mismatch the 4 header bytes are already consumed and no field is assigned, so
            // the object keeps its earlier values.
            if (msgID != nMsgID)
            {
                throw new XDRException("HorseRace_UserBettingInfo.Load() - Invalid message identifier");
            }
        }

        // Reads in exactly the order Save writes, overwriting all four fields.
        nBettingType = Serializer.LoadInt(stream);
        nBettingCount = Serializer.LoadInt(stream);
        nHorseNo1 = Serializer.LoadInt(stream);
        nHorseNo2 = Serializer.LoadInt(stream);
    }

    public HorseRace_UserBettingInfo()
    {
        // New instances default to top-level messages that carry their own ID header.
        bSubMessageFlag = false;
    }

    /// <summary>
    /// Changes the byte layout: when true, GetLength, Save and Load all skip the ID header. Writer
    /// and reader must agree on the flag, or Load reads 4 bytes of payload as an ID.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    /// <summary>
    /// Private, so it is reachable only through SetSubMessageFlag and GetSubMessageFlag.
    /// </summary>
    private bool bSubMessageFlag;
    public int nBettingType;
    public int nBettingCount;
    public int nHorseNo1;
    public int nHorseNo2;
}


/// <summary>
/// 말경주
/// </summary>
public sealed class HorseRace_AdditionalSyncInfo : IMessage
{
    public const int nMsgID = 132853450;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "HorseRace_AdditionalSyncInfo";
    }

    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        // Seven booleans are followed by three longs. Their sizes come from the Serializer and are
        // counted in the same order Save and Load use.
        msgLen += Serializer.GetBooleanLength(bExistWinW);
        msgLen += Serializer.GetBooleanLength(bExistWinP1);
        msgLen += Serializer.GetBooleanLength(bExistWinP2);
        msgLen += Serializer.GetBooleanLength(bExistWinP3);
        msgLen += Serializer.GetBooleanLength(bExistWinQ);
        msgLen += Serializer.GetBooleanLength(bExistWinOE);
        msgLen += Serializer.GetBooleanLength(bExistWinHL);
        msgLen += Serializer.GetLongLength(llAddRatioP1);
        msgLen += Serializer.GetLongLength(llAddRatioP2);
        msgLen += Serializer.GetLongLength(llAddRatioP3);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Booleans first, longs last. Reordering these lines without matching GetLength and Load
        // breaks compatibility with the other side.
        Serializer.SaveBoolean(stream, bExistWinW);
        Serializer.SaveBoolean(stream, bExistWinP1);
        Serializer.SaveBoolean(stream, bExistWinP2);
        Serializer.SaveBoolean(stream, bExistWinP3);
        Serializer.SaveBoolean(stream, bExistWinQ);
        Serializer.SaveBoolean(stream, bExistWinOE);
        Serializer.SaveBoolean(stream, bExistWinHL);
        Serializer.SaveLong(stream, llAddRatioP1);
        Serializer.SaveLong(stream, llAddRatioP2);
        Serializer.SaveLong(stream, llAddRatioP3);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("HorseRace_AdditionalSyncInfo.Load() - Invalid message identifier");
            }
        }

        // Each field is overwritten in write order. A stream holding fewer bytes than the payload
        // fails partway, with some fields already updated.
        bExistWinW = Serializer.LoadBoolean(stream);
        bExistWinP1 = Serializer.LoadBoolean(stream);
        bExistWinP2 = Serializer.LoadBoolean(stream);
        bExistWinP3 = Serializer.LoadBoolean(stream);
        bExistWinQ = Serializer.LoadBoolean(stream);
        bExistWinOE = Serializer.LoadBoolean(stream);
        bExistWinHL = Serializer.LoadBoolean(stream);
        llAddRatioP1 = Serializer.LoadLong(stream);
        llAddRatioP2 = Serializer.LoadLong(stream);
        llAddRatioP3 = Serializer.LoadLong(stream);
    }

    public HorseRace_AdditionalSyncInfo()
    {
        bSubMessageFlag = false;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public bool bExistWinW;
    public bool bExistWinP1;
    public bool bExistWinP2;
    public bool bExistWinP3;
    public bool bExistWinQ;
    public bool bExistWinOE;
    public bool bExistWinHL;
    public long llAddRatioP1;
    public long llAddRatioP2;
    public long llAddRatioP3;
}


/// <summary>
/// 말경주
/// </summary>
public sealed class HorseRace_SyncInfo : IMessage
{
    /// <summary>
    /// Identifier checked by Load when this message is read on its own. When it is embedded, its
    /// header depends on the sub-message flag.
    /// </summary>
    public const int nMsgID = 162869866;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "HorseRace_SyncInfo";
    }

    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        // Scalars come first, then five long arrays whose sizes come from the Serializer given
        // each array instance, so the result depends on the arrays currently assigned.
        msgLen += Serializer.GetLongLength(llRaceNo);
        msgLen += Serializer.GetIntLength(nRaceOrder);
        msgLen += Serializer.GetIntLength(nState);
        msgLen += Serializer.GetLongLength(llTotalTm);
        msgLen += Serializer.GetLongLength(llElapsedTm);
        msgLen += Serializer.GetLongLength(llJackpotMoneyAmateur);
        msgLen += Serializer.GetLongLength(llJackpotMoneyPro);
        msgLen += Serializer.GetLongLength(llJackpotMoneyMaster);
        msgLen += Serializer.GetLongLength(array_W_BetInfo);
        msgLen += Serializer.GetLongLength(array_P_BetInfo);
        msgLen += Serializer.GetLongLength(array_9_8_Q_BetInfo);
        msgLen += Serializer.GetLongLength(array_OddEven);
        msgLen += Serializer.GetLongLength(array_HighLow);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Writes eight scalars, then the arrays in declaration order. A reader must expect exactly
        // this sequence.
        Serializer.SaveLong(stream, llRaceNo);
        Serializer.SaveInt(stream, nRaceOrder);
        Serializer.SaveInt(stream, nState);
        Serializer.SaveLong(stream, llTotalTm);
        Serializer.SaveLong(stream, llElapsedTm);
        Serializer.SaveLong(stream, llJackpotMoneyAmateur);
        Serializer.SaveLong(stream, llJackpotMoneyPro);
        Serializer.SaveLong(stream, llJackpotMoneyMaster);
        // The array instances are passed straight to the Serializer. Their contents, as set by the
        // caller, become part of the message.
        Serializer.SaveLong(stream, array_W_BetInfo);
        Serializer.SaveLong(stream, array_P_BetInfo);
        Serializer.SaveLong(stream, array_9_8_Q_BetInfo);
        Serializer.SaveLong(stream, array_OddEven);
        Serializer.SaveLong(stream, array_HighLow);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("HorseRace_SyncInfo.Load() - Invalid message identifier");
            }
        }

        llRaceNo = Serializer.LoadLong(stream);
        nRaceOrder = Serializer.LoadInt(stream);
        nState = Serializer.LoadInt(stream);
        llTotalTm = Serializer.LoadLong(stream);
        llElapsedTm = Serializer.LoadLong(stream);
        llJackpotMoneyAmateur = Serializer.LoadLong(stream);
        llJackpotMoneyPro = Serializer.LoadLong(stream);
        llJackpotMoneyMaster = Serializer.LoadLong(stream);
        // Unlike the scalars, the arrays are not reassigned here. The existing instances are
        // handed to the Serializer to be filled, so each field keeps the object it held before
        // Load.
        Serializer.LoadLong(stream, array_W_BetInfo);
        Serializer.LoadLong(stream, array_P_BetInfo);
        Serializer.LoadLong(stream, array_9_8_Q_BetInfo);
        Serializer.LoadLong(stream, array_OddEven);
        Serializer.LoadLong(stream, array_HighLow);
    }

    public HorseRace_SyncInfo()
    {
        bSubMessageFlag = false;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public long llRaceNo;
    public int nRaceOrder;
    public int nState;
    public long llTotalTm;
    public long llElapsedTm;
    public long llJackpotMoneyAmateur;
    public long llJackpotMoneyPro;
    public long llJackpotMoneyMaster;
    /// <summary>
    /// Arrays are allocated once at construction with lengths 9, 9, 72, 2 and 4. Nothing in this
    /// class replaces them, so their lengths stay as set unless outside code assigns a new array.
    /// </summary>
    public long[] array_W_BetInfo = new long[9];
    public long[] array_P_BetInfo = new long[9];
    public long[] array_9_8_Q_BetInfo = new long[72];
    public long[] array_OddEven = new long[2];
    public long[] array_HighLow = new long[4];
}

/// <summary>
/// 말경주
/// </summary>
public sealed class HorseRace_SyncTotalInfo : IMessage
{
    /// <summary>
    /// Identifier for the combined message that carries one HorseRace_SyncInfo followed by one
    /// HorseRace_AdditionalSyncInfo.
    /// </summary>
    public const int nMsgID = 137778890;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "HorseRace_SyncTotalInfo";
    }

    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        // The embedded messages' sizes come from the Serializer, which is given each nested
        // object. Their own field layouts therefore define most of this message's length.
        msgLen += Serializer.GetMessageLength((IMessage) SyncInfo);
        msgLen += Serializer.GetMessageLength((IMessage) AddInfo);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // SyncInfo is always written before AddInfo, and Load reads them in the same order.
        Serializer.SaveMessage(stream, SyncInfo);
        Serializer.SaveMessage(stream, AddInfo);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // Only the outer ID is checked here. Any validation of the embedded messages happens
            // inside their own loading.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("HorseRace_SyncTotalInfo.Load() - Invalid message identifier");
            }
        }

        // Loads into the instances created at field initialisation instead of creating new ones,
        // so both fields must be non-null when Load runs.
        Serializer.LoadMessage(stream, SyncInfo);
        Serializer.LoadMessage(stream, AddInfo);
    }

    public HorseRace_SyncTotalInfo()
    {
        bSubMessageFlag = false;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    /// <summary>
    /// Both nested messages are created eagerly, so GetLength, Save and Load work on a freshly
    /// constructed object without further setup.
    /// </summary>
    public HorseRace_SyncInfo SyncInfo = new HorseRace_SyncInfo();
    public HorseRace_AdditionalSyncInfo AddInfo = new HorseRace_AdditionalSyncInfo();
}


/// <summary>
/// 말경주
/// </summary>
public sealed class VoidBettingRefundInfo : IMessage
{
    /// <summary>
    /// Identifier for the two-field message holding a betting type and a refund amount.
    /// </summary>
    public const int nMsgID = 104080314;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "VoidBettingRefundInfo";
    }

    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        // Sizes are counted as an int followed by a long, matching the order in Save and Load.
        msgLen += Serializer.GetIntLength(nBettingType);
        msgLen += Serializer.GetLongLength(llRefundMoney);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The int is written before the long. Swapping them would change the wire layout.
        Serializer.SaveInt(stream, nBettingType);
        Serializer.SaveLong(stream, llRefundMoney);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("VoidBettingRefundInfo.Load() - Invalid message identifier");
            }
        }

        nBettingType = Serializer.LoadInt(stream);
        llRefundMoney = Serializer.LoadLong(stream);
    }

    public VoidBettingRefundInfo()
    {
        bSubMessageFlag = false;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    private bool bSubMessageFlag;
    public int nBettingType;
    public long llRefundMoney;
}


/// <summary>
/// 말경주
/// </summary>
public sealed class HorseRace_PrizeInfo : IMessage
{
    /// <summary>
    /// Identifier for the prize message. Its layout is a long, a float, a long, then three ints.
    /// </summary>
    public const int nMsgID = 92019626;

    public override int GetID() 
    {
        return nMsgID;
    }

    public override string GetName() 
    {
        return "HorseRace_PrizeInfo";
    }

    public override int GetLength() 
    {
        int msgLen = 0;
        if (!bSubMessageFlag)
        {
            msgLen += Serializer.GetIntLength(nMsgID);
        }

        msgLen += Serializer.GetLongLength(llBetCount);
        // This is the only float field in these messages. Its size and encoding come from the
        // Serializer's float routines, so it must be read back with LoadFloat.
        msgLen += Serializer.GetFloatLength(fDistributionRatio);
        msgLen += Serializer.GetLongLength(llEarnMoney);
        msgLen += Serializer.GetIntLength(nHorseNo1);
        msgLen += Serializer.GetIntLength(nHorseNo2);
        msgLen += Serializer.GetIntLength(nHorseNo3);

        return msgLen;
    }

    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llBetCount);
        // Writes the float between the two longs, which the reader must mirror exactly.
        Serializer.SaveFloat(stream, fDistributionRatio);
        Serializer.SaveLong(stream, llEarnMoney);
        Serializer.SaveInt(stream, nHorseNo1);
        Serializer.SaveInt(stream, nHorseNo2);
        Serializer.SaveInt(stream, nHorseNo3);
    }

    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("HorseRace_PrizeInfo.Load() - Invalid message identifier");
            }
        }

        llBetCount = Serializer.LoadLong(stream);
        // Read with LoadFloat in the same position Save wrote it. Using an integer loader here
        // would misread this and every following field.
        fDistributionRatio = Serializer.LoadFloat(stream);
        llEarnMoney = Serializer.LoadLong(stream);
        nHorseNo1 = Serializer.LoadInt(stream);
        nHorseNo2 = Serializer.LoadInt(stream);
        nHorseNo3 = Serializer.LoadInt(stream);
    }

    public HorseRace_PrizeInfo()
    {
        bSubMessageFlag = false;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    /// <summary>
    /// Sub-message state is set only through the constructor and SetSubMessageFlag. As in the other
    /// classes, it decides whether the ID header appears.
    /// </summary>
    private bool bSubMessageFlag;
    public long llBetCount;
    public float fDistributionRatio;
    public long llEarnMoney;
    public int nHorseNo1;
    public int nHorseNo2;
    public int nHorseNo3;
}
