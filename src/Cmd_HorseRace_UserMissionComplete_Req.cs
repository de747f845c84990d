using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Mission completion request. Its only field is the mission group number, written after the
/// optional ID.
/// </summary>
public sealed class Cmd_HorseRace_UserMissionComplete_Req : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 57846090;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// This value defaults to 0 and is sent as-is if the caller never sets it.
    /// </summary>
    public Int32 nMissionGroupNo = 0;


    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_UserMissionComplete_Req()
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
        return "Cmd_HorseRace_UserMissionComplete_Req";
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

        // One int follows the ID, so the length is the ID term plus one int term.
        nLength += Serializer.GetIntLength(nMissionGroupNo);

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

        // The group number is written after the ID. Load reads it in the same position.
        Serializer.SaveInt(stream, nMissionGroupNo);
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
            // The ID is converted from network byte order before it is validated.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong ID throws before nMissionGroupNo is read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_UserMissionComplete_Req.Load() - Invalid message identifier");
        }

        // The group number is the sole body field, read in the same place Save wrote it.
        nMissionGroupNo = Serializer.LoadInt(stream);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the leading ID is skipped in all three of length, save and load.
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
