using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_UserMissionInfo_Ans : IMessage
{
    public const int nMsgID = 262484346;
    private bool bSubMessageFlag;

    public List<HorseRace_MissionUserInfo> vecUserDailyMissionInfo = new List<HorseRace_MissionUserInfo>();
    public List<HorseRace_MissionUserInfo> vecUserWorldMissionInfo = new List<HorseRace_MissionUserInfo>();

    public Cmd_HorseRace_UserMissionInfo_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_UserMissionInfo_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Four bytes for the count that BinaryWriter.Write(int) emits in Save, counted even when
        // the list is empty.
        nLength += 4;
        foreach (IMessage xmsg in vecUserDailyMissionInfo)
        {
            nLength += Serializer.GetMessageLength(xmsg);
        }

        nLength += 4;
        foreach (IMessage xmsg in vecUserWorldMissionInfo)
        {
            nLength += Serializer.GetMessageLength(xmsg);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The count goes out big-endian before the entries so Load knows how many to read; an
        // empty list writes just the count.
        stream.Write(IPAddress.HostToNetworkOrder(vecUserDailyMissionInfo.Count));
        foreach (IMessage xmsg in vecUserDailyMissionInfo)
        {
            Serializer.SaveMessage(stream, xmsg);
        }

        stream.Write(IPAddress.HostToNetworkOrder(vecUserWorldMissionInfo.Count));
        foreach (IMessage xmsg in vecUserWorldMissionInfo)
        {
            Serializer.SaveMessage(stream, xmsg);
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_UserMissionInfo_Ans.Load() - Invalid message identifier");
            }
        }

        // Clearing first means a reused instance ends up with only the entries from this stream
        // instead of appending to old ones.
        vecUserDailyMissionInfo.Clear();
        // A count of zero or below skips the loop and leaves the list empty.
        int nVectorCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVectorCount0; i++)
        {
            HorseRace_MissionUserInfo clData = new HorseRace_MissionUserInfo();
            Serializer.LoadMessage(stream, clData);
            vecUserDailyMissionInfo.Add(clData);
        }

        vecUserWorldMissionInfo.Clear();
        int nVectorCount1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVectorCount1; i++)
        {
            HorseRace_MissionUserInfo clData = new HorseRace_MissionUserInfo();
            Serializer.LoadMessage(stream, clData);
            vecUserWorldMissionInfo.Add(clData);
        }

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
