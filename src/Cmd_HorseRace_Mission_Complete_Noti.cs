using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Mission_Complete_Noti : IMessage
{
    public const int nMsgID = 67041402;
     /// <summary>
     /// False from construction; when set, GetLength, Save and Load all skip the ID, so the bytes
     /// hold only the mission type.
     /// </summary>
     private bool bSubMessageFlag;

    public int nMissionType;

    public Cmd_HorseRace_Mission_Complete_Noti()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Mission_Complete_Noti";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The length is the ID size, when the ID is present, plus the size of one int field.
        nLength += Serializer.GetIntLength(nMissionType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nMissionType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Throws XDRException when the big-endian ID read here differs from nMsgID, and
            // nMissionType is then left unchanged.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_Mission_Complete_Noti.Load() - Invalid message identifier");
            }
        }

        nMissionType = Serializer.LoadInt(stream);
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
