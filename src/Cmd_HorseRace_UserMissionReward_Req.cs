using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_UserMissionReward_Req : IMessage
{
    public const int nMsgID = 85900954;
    /// <summary>
    /// When true, none of the three serialization methods touches the ID.
    /// </summary>
    private bool bSubMessageFlag;

    public long llUserNo;
    /// <summary>
    /// Long-typed even though it is named with n; changing the type would change its wire size, so
    /// both ends must agree on it.
    /// </summary>
    public long nMissionNo;
    public long nMissionType;

    public Cmd_HorseRace_UserMissionReward_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_UserMissionReward_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Three longs, counted in the same order Save writes them.
        nLength += Serializer.GetLongLength(llUserNo);
        nLength += Serializer.GetLongLength(nMissionNo);
        nLength += Serializer.GetLongLength(nMissionType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llUserNo);
        Serializer.SaveLong(stream, nMissionNo);
        Serializer.SaveLong(stream, nMissionType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A mismatched ID throws XDRException before any of the three longs is read.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_UserMissionReward_Req.Load() - Invalid message identifier");
            }
        }

        // Reads are positional, so swapping the mission number and type lines here would silently
        // exchange their values.
        llUserNo = Serializer.LoadLong(stream);
        nMissionNo = Serializer.LoadLong(stream);
        nMissionType = Serializer.LoadLong(stream);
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
