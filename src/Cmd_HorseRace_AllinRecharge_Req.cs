/*
 * Encodes the ticket recharge request, which has no fields. The whole message is the 4-byte
 * message ID header, or nothing at all when the sub-message flag is set.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 赛马卷即得豪礼充值
/// 
public sealed class Cmd_HorseRace_AllinRecharge_Req : IMessage
{
    public const int nMsgID = 212320522;

    private bool bSubMessageFlag;

    public Cmd_HorseRace_AllinRecharge_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_AllinRecharge_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With no fields, the length is either the header's int length or 0, depending on the
        // flag.
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Checking the ID is all Load does here; a mismatch throws XDRException because
                // there is nothing to fill.
                throw new XDR.XDRException("Cmd_HorseRace_AllinRecharge_Req.Load() - Invalid message identifier");
            }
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
