/*
 * Carries an answer message whose only payload is a nested HorseRace_Common header, encoded as an
 * optional big-endian message ID followed by that header. GetLength, Save and Load walk the same
 * items in the same order, so a change to one must be mirrored in the other two.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_EditReserveBetting_Ans : IMessage
{
    public const int nMsgID = 48141146;
    /// <summary>
    /// When true, the message ID is neither counted, written nor read, so only the header goes on
    /// the wire; false by default.
    /// </summary>
    private bool bSubMessageFlag;

    public HorseRace_Common clHeader = new HorseRace_Common();

    public Cmd_HorseRace_EditReserveBetting_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_EditReserveBetting_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetMessageLength(clHeader);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveMessage(stream, clHeader);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reads the ID as big-endian; on a mismatch the exception is thrown after these four
            // bytes have already been consumed.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_EditReserveBetting_Ans.Load() - Invalid message identifier");
            }
        }

        Serializer.LoadMessage(stream, clHeader);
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
