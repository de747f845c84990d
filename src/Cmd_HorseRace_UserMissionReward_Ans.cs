using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_UserMissionReward_Ans : IMessage
{
    public const int nMsgID = 242451674; 
    private bool bSubMessageFlag;

    public int nResult;
    /// <summary>
    /// Declared long despite the n prefix, so it is sized, written and read as a long.
    /// </summary>
    public long nMissionNo;
    public long nMissionType;
    /// <summary>
    /// Created along with the answer so that Load can fill it in place instead of needing a new
    /// object.
    /// </summary>
    public HorseRace_MissionRewardInfo clRewardInfo = new HorseRace_MissionRewardInfo();
    public HorseRace_MissionUserInfo clMissionInfo = new HorseRace_MissionUserInfo();
    public long nOverCount;

    public Cmd_HorseRace_UserMissionReward_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_UserMissionReward_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(nResult);
        nLength += Serializer.GetLongLength(nMissionNo);
        nLength += Serializer.GetLongLength(nMissionType);
        nLength += Serializer.GetMessageLength(clRewardInfo);
        nLength += Serializer.GetMessageLength(clMissionInfo);
        // Counted last, mirroring its position at the end of Save.
        nLength += Serializer.GetLongLength(nOverCount);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nResult);
        Serializer.SaveLong(stream, nMissionNo);
        Serializer.SaveLong(stream, nMissionType);
        Serializer.SaveMessage(stream, clRewardInfo);
        Serializer.SaveMessage(stream, clMissionInfo);
        Serializer.SaveLong(stream, nOverCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_UserMissionReward_Ans.Load() - Invalid message identifier");
            }
        }

        nResult = Serializer.LoadInt(stream);
        nMissionNo = Serializer.LoadLong(stream);
        nMissionType = Serializer.LoadLong(stream);
        // Nested messages are loaded into the existing instances, and nOverCount is read only
        // after both have finished.
        Serializer.LoadMessage(stream, clRewardInfo);
        Serializer.LoadMessage(stream, clMissionInfo);
        nOverCount = Serializer.LoadLong(stream);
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
