/*
 * Encodes and decodes one chat channel's number, current user count and maximum user count as
 * three ints. GetLength, Save and Load take them in that order. The message id comes first only
 * when the sub-message flag is clear.
 */
using XDR;
using XDR.Translator;
using System.Net;
using System.IO;

public sealed class HorseRace_ChatChannelInfo : IMessage
{
    public const int nMsgID = 27511210;

    private bool bSubMessageFlag;

    /// <summary>
    /// The three int fields default to 0 until they are set or loaded.
    /// </summary>
    public int nChannelNo = 0;
    public int nChannelUserCount = 0;
    public int nChannelMaxUserCount = 0;

    public HorseRace_ChatChannelInfo()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_ChatChannelInfo";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            // The id is counted only when standalone. Its size, plus three int sizes, is the whole
            // message.
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nChannelNo);
        length += Serializer.GetIntLength(nChannelUserCount);
        length += Serializer.GetIntLength(nChannelMaxUserCount);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The write order must match the read order in Load, or the user counts would land in the
        // wrong fields.
        Serializer.SaveInt(stream, nChannelNo);
        Serializer.SaveInt(stream, nChannelUserCount);
        Serializer.SaveInt(stream, nChannelMaxUserCount);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any of the three counts is overwritten.
            if(nMessageID!=HorseRace_ChatChannelInfo.nMsgID)
            {
                throw new XDRException("HorseRace_ChatChannelInfo.Load() - Invalid message identifier");
            }
        }

        nChannelNo = Serializer.LoadInt(stream);
        nChannelUserCount = Serializer.LoadInt(stream);
        nChannelMaxUserCount = Serializer.LoadInt(stream);

    }

    override public void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    override public bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}
