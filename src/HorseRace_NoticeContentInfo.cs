/*
 * Encodes and decodes one piece of notice content as an int language code followed by a string.
 * GetLength, Save and Load all handle the fields in the order id (when not embedded),
 * nLanguageCode, strContent.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;

public sealed class HorseRace_NoticeContentInfo : IMessage
{
    public const int nMsgID = 112841962;

    private bool bSubMessageFlag;

    public int nLanguageCode = 0;
    /// <summary>
    /// Read and written with the same String.Empty argument in GetLength, Save and Load, so its
    /// size and its encoding come from matching helper calls.
    /// </summary>
    public string strContent;

    public HorseRace_NoticeContentInfo()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_NoticeContentInfo";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            // The id is counted only for a standalone message.
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nLanguageCode);
        // The string's length comes from the same helper family that Save uses, so GetLength
        // matches the bytes written.
        length += Serializer.GetStringLength(strContent, String.Empty);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The int comes before the string. Load relies on this order.
        Serializer.SaveInt(stream, nLanguageCode);
        Serializer.SaveString(stream, strContent, String.Empty);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before nLanguageCode or strContent is changed.
            if(nMessageID!=HorseRace_NoticeContentInfo.nMsgID)
            {
                throw new XDRException("HorseRace_NoticeContentInfo.Load() - Invalid message identifier");
            }
        }

        nLanguageCode = Serializer.LoadInt(stream);
        strContent = Serializer.LoadString(stream, String.Empty);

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
