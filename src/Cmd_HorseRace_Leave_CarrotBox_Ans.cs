using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer to leaving the carrot box. It carries only an error code and an error message.
/// </summary>
public sealed class Cmd_HorseRace_Leave_CarrotBox_Ans : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 247304970;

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
    public Cmd_HorseRace_Leave_CarrotBox_Ans()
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
        return "Cmd_HorseRace_Leave_CarrotBox_Ans";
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

        // Int then string, and the order must match Save and Load.
        nLength += Serializer.GetIntLength(nErrorCode);
        // The empty-string argument covers a null message so that length and write stay
        // consistent.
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

        // The error code is written before the message, after the optional ID.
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
            // The ID is converted from network byte order before it is checked.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong ID throws before the error fields are read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Leave_CarrotBox_Ans.Load() - Invalid message identifier");
        }
        
        // Fields are read in the same int, string order Save wrote them.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, string.Empty);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the leading ID is skipped on all three paths.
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
