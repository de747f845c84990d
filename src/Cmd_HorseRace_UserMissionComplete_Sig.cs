using UnityEngine;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Mission completion notice with no body. On the wire it is only the message ID, or nothing at all
/// when sent as a submessage.
/// </summary>
public sealed class Cmd_HorseRace_UserMissionComplete_Sig : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 50012474;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;


    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_UserMissionComplete_Sig()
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
        return "Cmd_HorseRace_UserMissionComplete_Sig";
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
            // The only content read is the ID, so this check is all that Load does.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws. A matching ID leaves nothing further to read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_UserMissionComplete_Sig.Load() - Invalid message identifier");
        }

    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // As a submessage this message has zero bytes on the wire, so Save writes nothing and Load
        // reads nothing.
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
