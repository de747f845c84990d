/*
 * Encodes and decodes a chat channel category: a category number followed by a counted list of
 * HorseRace_ChatChannelInfo entries. The count is a raw network-order Int32, and each entry goes
 * through the serializer's message helpers. GetLength, Save and Load all use the order id (when
 * not embedded), nCategoryNo, count, entries.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public sealed class HorseRace_ChatChannelCategoryInfo : IMessage
{
    public const int nMsgID = 201174234;

    private bool bSubMessageFlag;

    public int nCategoryNo = 0;
    /// <summary>
    /// Every element is a HorseRace_ChatChannelInfo. Load creates only that type, so each entry
    /// read back is one.
    /// </summary>
    public List<HorseRace_ChatChannelInfo> vecChatChannelList = new List<HorseRace_ChatChannelInfo>();

    public HorseRace_ChatChannelCategoryInfo()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_ChatChannelCategoryInfo";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nCategoryNo);
        // Four bytes for the list count. With 3 channels the total is id + nCategoryNo + 4 + three
        // GetMessageLength values.
        length += 4;
        foreach(IMessage message in vecChatChannelList)
        {
            length += Serializer.GetMessageLength(message);
        }

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nCategoryNo);
        // The count is written before the entries so that Load knows how many channel records
        // follow.
        stream.Write(IPAddress.HostToNetworkOrder(vecChatChannelList.Count));
        foreach(IMessage message in vecChatChannelList)
        {
            Serializer.SaveMessage(stream, message);
        }
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // This check happens before nCategoryNo or the list is changed.
            if(nMessageID!=HorseRace_ChatChannelCategoryInfo.nMsgID)
            {
                throw new XDRException("HorseRace_ChatChannelCategoryInfo.Load() - Invalid message identifier");
            }
        }

        nCategoryNo = Serializer.LoadInt(stream);
        // Clearing before reading means a reused instance holds only the channels from this
        // stream. A non-positive count leaves the list empty.
        vecChatChannelList.Clear();
        Int32 vecChatChannelList_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < vecChatChannelList_len; i++)
        {
            // A new HorseRace_ChatChannelInfo for each entry, filled through
            // Serializer.LoadMessage.
            HorseRace_ChatChannelInfo message = new HorseRace_ChatChannelInfo();
            Serializer.LoadMessage(stream, message);
            vecChatChannelList.Add(message);
        }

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
