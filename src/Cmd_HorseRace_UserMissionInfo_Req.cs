using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_UserMissionInfo_Req : IMessage
{
    public const int nMsgID = 122365370;
    /// <summary>
    /// False by default; set through SetSubMessageFlag to drop the ID from the length, the output
    /// and the input.
    /// </summary>
    private bool bSubMessageFlag;

    public long llUserNo;
    public int nLanguage;

    public Cmd_HorseRace_UserMissionInfo_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_UserMissionInfo_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Long then int, the same order that Save and Load follow.
        nLength += Serializer.GetLongLength(llUserNo);
        nLength += Serializer.GetIntLength(nLanguage);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llUserNo);
        Serializer.SaveInt(stream, nLanguage);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID is read big-endian and checked before any payload; a wrong ID throws
            // XDRException.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_UserMissionInfo_Req.Load() - Invalid message identifier");
            }
        }

        // Restored in write order: user number first, then language.
        llUserNo = Serializer.LoadLong(stream);
        nLanguage = Serializer.LoadInt(stream);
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
