using UnityEngine;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Avatar change notice. Its whole body is one nested HorseRace_UserAvatarInfo message.
/// </summary>
public sealed class Cmd_HorseRace_Change_Avatar_Sig : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 201821290;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// 아바타 정보
    /// </summary>
    public HorseRace_UserAvatarInfo AvatarInfo = new HorseRace_UserAvatarInfo();

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_Change_Avatar_Sig()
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
        return "Cmd_HorseRace_Change_Avatar_Sig";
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

        // The nested message's length is delegated to the serializer. Any change to the avatar
        // layout changes this frame's size.
        nLength += Serializer.GetMessageLength(AvatarInfo);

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

        // The avatar info is written through the serializer's nested-message path, after the
        // optional ID.
        Serializer.SaveMessage(stream, AvatarInfo);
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
            // The ID is read in network byte order and compared before the nested body is parsed.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Change_Avatar_Sig.Load() - Invalid message identifier");
        }
        // Load reads into the existing AvatarInfo object rather than replacing the reference.
        Serializer.LoadMessage(stream, AvatarInfo);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, this message writes and expects no leading ID of its own.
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
