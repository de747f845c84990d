using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class HorseRace_UserMissionRewardAllNodeInfo : IMessage
{
    public const int nMsgID = 10554634;
     private bool bSubMessageFlag;

    public long nBefMissionNo;
    public long nAftMissionNo;
    public int nMissionClearType;
    /// <summary>
    /// Stored and sent as plain ints; nothing here relates nCurrentClearPoint to
    /// nRequiredCompletePoint or limits either one.
    /// </summary>
    public int nCurrentClearPoint;
    public int nRequiredCompletePoint;
    public int nMissionState;
    public HorseRace_MissionRewardInfo clMissionBenefitInfo = new HorseRace_MissionRewardInfo();

    public HorseRace_UserMissionRewardAllNodeInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "HorseRace_UserMissionRewardAllNodeInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(nBefMissionNo);
        nLength += Serializer.GetLongLength(nAftMissionNo);
        nLength += Serializer.GetIntLength(nMissionClearType);
        nLength += Serializer.GetIntLength(nCurrentClearPoint);
        nLength += Serializer.GetIntLength(nRequiredCompletePoint);
        nLength += Serializer.GetIntLength(nMissionState);
        // The nested message's size is added last, matching its place at the end of Save.
        nLength += Serializer.GetMessageLength(clMissionBenefitInfo);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, nBefMissionNo);
        Serializer.SaveLong(stream, nAftMissionNo);
        Serializer.SaveInt(stream, nMissionClearType);
        Serializer.SaveInt(stream, nCurrentClearPoint);
        Serializer.SaveInt(stream, nRequiredCompletePoint);
        Serializer.SaveInt(stream, nMissionState);
        Serializer.SaveMessage(stream, clMissionBenefitInfo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Read big-endian and compared with nMsgID; a mismatch throws XDRException before any
            // field is read.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("HorseRace_UserMissionRewardAllNodeInfo.Load() - Invalid message identifier");
            }
        }

        nBefMissionNo = Serializer.LoadLong(stream);
        nAftMissionNo = Serializer.LoadLong(stream);
        nMissionClearType = Serializer.LoadInt(stream);
        nCurrentClearPoint = Serializer.LoadInt(stream);
        nRequiredCompletePoint = Serializer.LoadInt(stream);
        nMissionState = Serializer.LoadInt(stream);
        // Filled into the instance created at construction, after all six scalar fields.
        Serializer.LoadMessage(stream, clMissionBenefitInfo);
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
