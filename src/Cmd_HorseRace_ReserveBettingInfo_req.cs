using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_ReserveBettingInfo_req : IMessage
{
    public const int nMsgID = 232685946;
    /// <summary>
    /// When true, the four-byte ID is omitted from GetLength, Save and Load, leaving just the long.
    /// </summary>
    private bool bSubMessageFlag;

    public long llUserNo;

    public Cmd_HorseRace_ReserveBettingInfo_req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ReserveBettingInfo_req";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The total is the ID size, when present, plus one long.
        nLength += Serializer.GetLongLength(llUserNo);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID is read and compared before llUserNo; on a mismatch XDRException is thrown
            // and llUserNo keeps its previous value.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_ReserveBettingInfo_req.Load() - Invalid message identifier");
            }
        }

        llUserNo = Serializer.LoadLong(stream);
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
