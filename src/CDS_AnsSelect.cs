/*
 * Encodes and decodes a select answer with the same field layout as CDS_AnsQuery: context id,
 * error code, column names and StrList rows. Only the message id differs, so a CDS_AnsQuery stream
 * given to this Load fails the id check. With the sub-message flag set there is no id, and the two
 * payloads cannot be told apart by their bytes. GetLength, Save and Load must stay in step field
 * by field.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

public sealed class CDS_AnsSelect : IMessage
{
    /// <summary>
    /// Compared against the first Int32 of a standalone stream. It differs from
    /// CDS_AnsQuery.nMsgID, and that difference is the only thing separating the two layouts.
    /// </summary>
    public const int nMsgID = 147957466;

    private bool bSubMessageFlag;

    public int contextid = 0;
    public int errcode = 0;
    public List<string> columns = new List<string>();
    public List<StrList> dataValues = new List<StrList>();

    public CDS_AnsSelect()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "CDS_AnsSelect";
    }

    override public int GetLength()
    {
        int length = 0;

        // The id is counted only for a standalone message, matching the conditional write in Save.
        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(contextid);
        length += Serializer.GetIntLength(errcode);
        // Counts the 4-byte column count that precedes the names. An empty list still costs these
        // 4 bytes.
        length += 4;
        foreach(string message in columns)
        {
            length += Serializer.GetStringLength(message, String.Empty);
        }
        // The 4-byte row count. With 3 rows the total is the id, two ints, the column part, 4, and
        // three GetMessageLength values.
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
        // Each list is written as its count first and then its elements, so the reader knows how
        // many items to take.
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
            // On a mismatch nothing has been read past the id and no field has changed.
            if(nMessageID!=CDS_AnsSelect.nMsgID)
            {
                throw new XDRException("CDS_AnsSelect.Load() - Invalid message identifier");
            }
        }

        contextid = Serializer.LoadInt(stream);
        errcode = Serializer.LoadInt(stream);
        // The list is emptied before refilling, so loading into a used instance replaces the old
        // column names instead of appending to them.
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
            // A new StrList is allocated per row and filled by the serializer before it is added.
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
