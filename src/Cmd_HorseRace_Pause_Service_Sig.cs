using UnityEngine;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Service pause notice. Its only field is a text content string.
/// </summary>
public sealed class Cmd_HorseRace_Pause_Service_Sig : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 226282506;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// strContent
    /// </summary>
    public string strContent;

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_Pause_Service_Sig()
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
        return "Cmd_HorseRace_Pause_Service_Sig";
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

        // The string length is computed with the same empty-string argument used in Save, so a
        // null strContent sizes consistently.
        nLength += Serializer.GetStringLength(strContent, string.Empty);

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

        // The content is written after the optional ID, and it is the last field in the frame.
        Serializer.SaveString(stream, strContent, string.Empty);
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
            // A mismatch throws before strContent is read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Pause_Service_Sig.Load() - Invalid message identifier");
        }
        
        // strContent is the sole body field.
        strContent = Serializer.LoadString(stream, string.Empty);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the frame starts directly with the string.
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
