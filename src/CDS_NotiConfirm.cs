/*
 * Encodes and decodes a confirmation carrying a table name and a list of StrList key rows. The
 * layout is an optional message id, the table string, then a 4-byte key count followed by each key
 * row. GetLength, Save and Load follow that same order, and the sub-message flag controls the id
 * in all three.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public sealed class CDS_NotiConfirm : IMessage
{
    public const int nMsgID = 246587626;

    private bool bSubMessageFlag;

    public string table;
    public List<StrList> keyValues = new List<StrList>();

    public CDS_NotiConfirm()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "CDS_NotiConfirm";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            // The id is counted only when the message is not embedded, as in Save and Load.
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetStringLength(table, String.Empty);
        // The 4-byte key count that Save writes before the rows. With two key rows the total is id
        // + table + 4 + two message lengths.
        length += 4;
        foreach(IMessage message in keyValues)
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

        Serializer.SaveString(stream, table, String.Empty);
        // Written in network byte order so that Load can read it back with NetworkToHostOrder.
        stream.Write(IPAddress.HostToNetworkOrder(keyValues.Count));
        foreach(IMessage message in keyValues)
        {
            Serializer.SaveMessage(stream, message);
        }
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMessageID!=CDS_NotiConfirm.nMsgID)
            {
                throw new XDRException("CDS_NotiConfirm.Load() - Invalid message identifier");
            }
        }

        // table is read before the key list, the same order Save writes them in.
        table = Serializer.LoadString(stream, String.Empty);
        // Clearing here keeps a reused instance from carrying key rows over from an earlier load.
        keyValues.Clear();
        Int32 keyValues_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less skips the loop and leaves keyValues empty.
        for(int i = 0; i < keyValues_len; i++)
        {
            StrList message = new StrList();
            Serializer.LoadMessage(stream, message);
            keyValues.Add(message);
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
