/*
 * Encodes and decodes a query request made of a context id, a database name and a SQL string.
 * GetLength, Save and Load all handle the fields in the order contextid, database, sql. When the
 * sub-message flag is clear, each of them also handles a leading message id.
 */
using XDR;
using XDR.Translator;
using System;
using System.Net;
using System.IO;

public sealed class CDS_ReqQuery : IMessage
{
    public const int nMsgID = 267866522;

    private bool bSubMessageFlag;

    /// <summary>
    /// Defaults to 0 until it is set or loaded.
    /// </summary>
    public int contextid = 0;
    public string database;
    public string sql;

    public CDS_ReqQuery()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "CDS_ReqQuery";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            // The id is included only for a standalone message, matching Save and Load.
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(contextid);
        // Both strings use the same String.Empty argument here and in Save and Load, so the
        // computed size matches what is written.
        length += Serializer.GetStringLength(database, String.Empty);
        length += Serializer.GetStringLength(sql, String.Empty);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The order matters: Load reads an int followed by two strings, so swapping database and
        // sql here would swap them on the reading side.
        Serializer.SaveInt(stream, contextid);
        Serializer.SaveString(stream, database, String.Empty);
        Serializer.SaveString(stream, sql, String.Empty);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before contextid, database or sql is changed.
            if(nMessageID!=CDS_ReqQuery.nMsgID)
            {
                throw new XDRException("CDS_ReqQuery.Load() - Invalid message identifier");
            }
        }

        contextid = Serializer.LoadInt(stream);
        database = Serializer.LoadString(stream, String.Empty);
        sql = Serializer.LoadString(stream, String.Empty);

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
