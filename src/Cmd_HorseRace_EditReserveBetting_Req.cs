using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_EditReserveBetting_Req : IMessage
{
    public const int nMsgID = 11737658;
    /// <summary>
    /// Set through SetSubMessageFlag; when true the ID header is left out of the length, the output
    /// and the input alike.
    /// </summary>
    private bool bSubMessageFlag;

    public long llUserNo;
    public int nBettingType;
    public long llBetCount;
    public int nReservedCount;
    public int nBettingCondition;
    public int nDogamNo;

    public Cmd_HorseRace_EditReserveBetting_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_EditReserveBetting_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(llUserNo);
        nLength += Serializer.GetIntLength(nBettingType);
        nLength += Serializer.GetLongLength(llBetCount);
        nLength += Serializer.GetIntLength(nReservedCount);
        nLength += Serializer.GetIntLength(nBettingCondition);
        nLength += Serializer.GetIntLength(nDogamNo);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder turns the ID into big-endian before BinaryWriter writes its four
            // bytes.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llUserNo);
        Serializer.SaveInt(stream, nBettingType);
        Serializer.SaveLong(stream, llBetCount);
        Serializer.SaveInt(stream, nReservedCount);
        Serializer.SaveInt(stream, nBettingCondition);
        Serializer.SaveInt(stream, nDogamNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // Rejects a stream whose leading ID is not this request's, so a different message type
            // is not misread as these fields.
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_EditReserveBetting_Req.Load() - Invalid message identifier");
            }
        }

        // Reads in exactly the order Save wrote; swapping a long and an int here would misalign
        // every later field.
        llUserNo = Serializer.LoadLong(stream);
        nBettingType = Serializer.LoadInt(stream);
        llBetCount = Serializer.LoadLong(stream);
        nReservedCount = Serializer.LoadInt(stream);
        nBettingCondition = Serializer.LoadInt(stream);
        nDogamNo = Serializer.LoadInt(stream);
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
