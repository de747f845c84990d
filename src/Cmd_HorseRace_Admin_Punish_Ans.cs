using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer to an admin sanction request. The body is an error code followed by an error message.
/// GetLength, Save and Load must list the fields in the same order, because the stream carries no
/// field tags.
/// </summary>
public sealed class Cmd_HorseRace_Admin_Punish_Ans : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 248533530;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// nErrorCode
    /// </summary>
    public Int32 nErrorCode = ((Int32)0);
    /// <summary>
    /// strErrorMessage
    /// </summary>
    public string strErrorMessage;

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_Admin_Punish_Ans()
    {
        bSubMessageFlag = false;
    }

    /// <summary>
    /// Get message ID
    /// </summary>
    /// <returns>Message ID</returns>
    public override int GetID()
    {
        return nMsgID;
    }
	
    /// <summary>
    /// Get message name
    /// </summary>
    /// <returns>Message name</returns>
    public override string GetName()
    {
        return "Cmd_HorseRace_Admin_Punish_Ans";
    }



    /// <summary>
    /// Get message length
    /// </summary>
    /// <returns>Length</returns>
    public override int GetLength()
    {
        int nLength = 0;

        // if it's mot a submessage add the message ID
        if (false == bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        // Length is summed field by field in wire order. It must stay in step with Save, or the
        // sender sizes the frame wrongly.
        nLength += Serializer.GetIntLength(nErrorCode);
        // The empty-string argument is passed to the serializer for a null strErrorMessage, so a
        // null message still counts and writes consistently.
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);

        return nLength;
    }

    /// <summary>
    /// Save data to stream
    /// </summary>
    /// <param name="stream">BinaryWriter</param>
    public override void Save(BinaryWriter stream)
    {
        // if it's mot a submessage add the message ID
        if (false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveString(stream, strErrorMessage, string.Empty);
    }

    /// <summary>
    /// Load data from stream
    /// </summary>
    /// <param name="stream">BinaryReader</param>
    public override void Load(BinaryReader stream)
    {
        // if it's mot a submessage read and validate message ID
        if (false == bSubMessageFlag)
        {
            // The ID is read as a four-byte int and converted from network byte order. This
            // mirrors the HostToNetworkOrder write in Save.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID stops the load before any field is read, so a wrongly routed frame
            // never fills this object.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Admin_Punish_Ans.Load() - Invalid message identifier");
        }
        
        // Fields are read in the exact order Save wrote them. Reordering either side shifts every
        // later field.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, string.Empty);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When set, the ID is neither counted, written nor checked. Use this when the message is
        // nested inside another message's body.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// 서브 메시지인지를 리턴한다.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
