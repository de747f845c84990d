using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_UserMissionUpdate_Sig : IMessage
{
    public const int nMsgID = 238854586;
     /// <summary>
     /// When true, the stream starts directly with the daily count instead of the ID.
     /// </summary>
     private bool bSubMessageFlag;

    public List<HorseRace_MissionUserInfo> vecUserDailyMissionInfo = new List<HorseRace_MissionUserInfo>();
    public List<HorseRace_MissionUserInfo> vecUserWorldMissionInfo = new List<HorseRace_MissionUserInfo>();

    public Cmd_HorseRace_UserMissionUpdate_Sig()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_UserMissionUpdate_Sig";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Reserves the four bytes of the daily count, which is written even for an empty list.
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

        // Converted to big-endian like the ID; with three daily entries this writes 3 and then the
        // three serialized entries.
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
                throw new XDRException("Cmd_HorseRace_UserMissionUpdate_Sig.Load() - Invalid message identifier");
            }
        }

        // Emptied before loading so the list reflects only this stream's entries.
        vecUserDailyMissionInfo.Clear();
        int nVectorCount0 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVectorCount0; i++)
        {
            HorseRace_MissionUserInfo clData = new HorseRace_MissionUserInfo();
            Serializer.LoadMessage(stream, clData);
            vecUserDailyMissionInfo.Add(clData);
        }

        vecUserWorldMissionInfo.Clear();
        // The world count is read only after the daily loop, so a wrong daily entry length would
        // misplace it.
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
