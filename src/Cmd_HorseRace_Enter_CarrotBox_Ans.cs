using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer to entering the carrot box. It carries an error code, an error message and a bool flag,
/// in that order.
/// </summary>
public sealed class Cmd_HorseRace_Enter_CarrotBox_Ans : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 131385354;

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
    /// bIsCarrotFarmNewNoti
    /// </summary>
    public bool bIsCarrotFarmNewNoti = false;

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_Enter_CarrotBox_Ans()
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
        return "Cmd_HorseRace_Enter_CarrotBox_Ans";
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

        // The error code and message come first, followed by the bool. GetLength, Save and Load
        // must agree on this order.
        nLength += Serializer.GetIntLength(nErrorCode);
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
        // The bool is the trailing field. Adding a field after it requires the same change in Save
        // and Load.
        nLength += Serializer.GetBooleanLength(bIsCarrotFarmNewNoti);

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

        // Write order is int, string, bool.
        Serializer.SaveInt(stream, nErrorCode);
        // A null error message is serialized using the empty-string argument.
        Serializer.SaveString(stream, strErrorMessage, string.Empty);
        Serializer.SaveBoolean(stream, bIsCarrotFarmNewNoti);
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
            // A wrong ID throws before any field is read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Enter_CarrotBox_Ans.Load() - Invalid message identifier");
        }
        
        // Reads follow the int, string, bool order of Save.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, string.Empty);
        bIsCarrotFarmNewNoti = Serializer.LoadBoolean(stream);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the ID is neither written nor expected.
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
