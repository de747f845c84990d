using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_ReserveBettingInfo_Ans : IMessage
{
    public const int nMsgID = 190475162;
    private bool bSubMessageFlag;

    /// <summary>
    /// Sent first on the wire, ahead of the user number; the other fields are still written and
    /// read whatever its value.
    /// </summary>
    public bool bExistInfo;
    public long llUserNo;
    public int nBettingType;
    public long llBetCount;
    public int nReservedCount;
    public int nBettingCondition;
    public int nDogamNo;
    /// <summary>
    /// The only field here that the edit request does not carry; it is appended after nDogamNo.
    /// </summary>
    public int nUsedBetCount;

    public Cmd_HorseRace_ReserveBettingInfo_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ReserveBettingInfo_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Each line pairs with a Save call below; a new field must be added here too, or the
        // reported length will differ from the bytes written.
        nLength += Serializer.GetBooleanLength(bExistInfo);
        nLength += Serializer.GetLongLength(llUserNo);
        nLength += Serializer.GetIntLength(nBettingType);
        nLength += Serializer.GetLongLength(llBetCount);
        nLength += Serializer.GetIntLength(nReservedCount);
        nLength += Serializer.GetIntLength(nBettingCondition);
        nLength += Serializer.GetIntLength(nDogamNo);
        nLength += Serializer.GetIntLength(nUsedBetCount);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean(stream, bExistInfo);
        Serializer.SaveLong(stream, llUserNo);
        Serializer.SaveInt(stream, nBettingType);
        Serializer.SaveLong(stream, llBetCount);
        Serializer.SaveInt(stream, nReservedCount);
        Serializer.SaveInt(stream, nBettingCondition);
        Serializer.SaveInt(stream, nDogamNo);
        Serializer.SaveInt(stream, nUsedBetCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_ReserveBettingInfo_Ans.Load() - Invalid message identifier");
            }
        }

        // Fields are restored strictly by position, starting with the bool, after the ID check
        // above.
        bExistInfo = Serializer.LoadBoolean(stream);
        llUserNo = Serializer.LoadLong(stream);
        nBettingType = Serializer.LoadInt(stream);
        llBetCount = Serializer.LoadLong(stream);
        nReservedCount = Serializer.LoadInt(stream);
        nBettingCondition = Serializer.LoadInt(stream);
        nDogamNo = Serializer.LoadInt(stream);
        nUsedBetCount = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
