/*
 * Encodes and decodes a query answer, made of a context id, an error code, a list of column names
 * and a list of StrList rows, to and from a binary stream. GetLength, Save and Load visit the same
 * fields in the same order: optional message id, contextid, errcode, column count and names, then
 * row count and rows. A change to any one of the three must be made in the other two.
 * bSubMessageFlag decides in all three whether the leading id is present, so writer and reader
 * must set it the same way.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public sealed class CDS_AnsQuery : IMessage
{
    /// <summary>
    /// Written ahead of the fields when the message stands alone, and compared by Load so that a
    /// stream holding another message type is rejected.
    /// </summary>
    public const int nMsgID = 73925834;

    /// <summary>
    /// When true, the id header is neither counted, written nor expected, which is the layout used
    /// when this message sits inside another one.
    /// </summary>
    private bool bSubMessageFlag;

    public int contextid = 0;
    public int errcode = 0;
    public List<string> columns = new List<string>();
    public List<StrList> dataValues = new List<StrList>();

    public CDS_AnsQuery()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "CDS_AnsQuery";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(contextid);
        length += Serializer.GetIntLength(errcode);
        // Four bytes for the column count, which Save writes as a raw Int32 ahead of the names.
        length += 4;
        foreach(string message in columns)
        {
            length += Serializer.GetStringLength(message, String.Empty);
        }
        // The same 4-byte count prefix, this time for the rows in dataValues.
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

        Serializer.SaveInt(stream, contextid);
        Serializer.SaveInt(stream, errcode);
        // The count goes out in network byte order, so on a little-endian host a count of 2 is
        // written as 00 00 00 02. Load undoes this with NetworkToHostOrder.
        stream.Write(IPAddress.HostToNetworkOrder(columns.Count));
        foreach(string message in columns)
        {
            Serializer.SaveString(stream, message, String.Empty);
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
            // This check runs before any field is assigned, so on a mismatch the object keeps its
            // earlier contents.
            if(nMessageID!=CDS_AnsQuery.nMsgID)
            {
                throw new XDRException("CDS_AnsQuery.Load() - Invalid message identifier");
            }
        }

        contextid = Serializer.LoadInt(stream);
        errcode = Serializer.LoadInt(stream);
        // Clearing first lets one instance be reused for several loads without keeping rows from
        // an earlier message. A zero or negative count leaves the list empty, because the loop
        // body then never runs.
        columns.Clear();
        Int32 columns_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < columns_len; i++)
        {
            string message = Serializer.LoadString(stream, String.Empty);
            columns.Add(message);
        }
        dataValues.Clear();
        Int32 dataValues_len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < dataValues_len; i++)
        {
            // Every row gets a new StrList, so no two entries in dataValues share an instance.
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
