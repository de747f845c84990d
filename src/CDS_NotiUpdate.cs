/*
 * Encodes and decodes an update for one table: the table name, a list of column names, a list of
 * StrList key rows and a list of StrList data rows. GetLength, Save and Load all use this order:
 * optional id, table, column count and names, key count and rows, data count and rows. Each list
 * has its own 4-byte count prefix, so three lists add 12 bytes of counts even when all are empty.
 * The sub-message flag drops the id from all three methods together.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public sealed class CDS_NotiUpdate : IMessage
{
    public const int nMsgID = 129372538;

    private bool bSubMessageFlag;

    /// <summary>
    /// Read and written through the same string helper with the same String.Empty argument in
    /// GetLength, Save and Load, which keeps its size and encoding consistent.
    /// </summary>
    public string table;
    public List<string> columns = new List<string>();
    public List<StrList> keyValues = new List<StrList>();
    public List<StrList> dataValues = new List<StrList>();

    public CDS_NotiUpdate()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "CDS_NotiUpdate";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetStringLength(table, String.Empty);
        // The first of three 4-byte count prefixes, here for columns.
        length += 4;
        foreach(string message in columns)
        {
            length += Serializer.GetStringLength(message, String.Empty);
        }
        // The count prefix for keyValues.
        length += 4;
        foreach(IMessage message in keyValues)
        {
            length += Serializer.GetMessageLength(message);
        }
        // The count prefix for dataValues. For 2 columns, 1 key row and 1 data row, Save writes
        // the counts 2, 1 and 1 in that order.
        length += 4;
        foreach(IMessage message in dataValues)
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
        // Each count is written just before its own elements, so the three lists can be parsed one
        // after another with no separators.
        stream.Write(IPAddress.HostToNetworkOrder(columns.Count));
        foreach(string message in columns)
        {
            Serializer.SaveString(stream, message, String.Empty);
        }
        // The key rows follow the column names directly. Load depends on this position to read the
        // second count.
        stream.Write(IPAddress.HostToNetworkOrder(keyValues.Count));
        foreach(IMessage message in keyValues)
        {
            Serializer.SaveMessage(stream, message);
        }
        stream.Write(IPAddress.HostToNetworkOrder(dataValues.Count));
        foreach(IMessage message in dataValues)
        {
            Serializer.SaveMessage(stream, message);
        }
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Rejecting the id here leaves table and all three lists untouched.
            if(nMessageID!=CDS_NotiUpdate.nMsgID)
            {
                throw new XDRException("CDS_NotiUpdate.Load() - Invalid message identifier");
            }
        }

        table = Serializer.LoadString(stream, String.Empty);
        // Each list is cleared just before its own count is read, so a reused instance ends up
        // with only this message's items.
        columns.Clear();
        Int32 columns_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < columns_len; i++)
        {
            string message = Serializer.LoadString(stream, String.Empty);
            columns.Add(message);
        }
        keyValues.Clear();
        Int32 keyValues_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < keyValues_len; i++)
        {
            // A new StrList for each key row, filled by the serializer from the stream.
            StrList message = new StrList();
            Serializer.LoadMessage(stream, message);
            keyValues.Add(message);
        }
        // The data rows come last, matching the final block written by Save.
        dataValues.Clear();
        Int32 dataValues_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < dataValues_len; i++)
        {
            // Data rows are allocated one by one in the same way as key rows.
            StrList message = new StrList();
            Serializer.LoadMessage(stream, message);
            dataValues.Add(message);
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
