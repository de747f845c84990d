/*
 * Defines fixed-layout binary messages that each implement XDR.IMessage and convert between public
 * fields and a byte stream. In each class, GetLength predicts the byte count, Save writes an
 * optional big-endian 4-byte identifier followed by the fields in a fixed order, and Load reads
 * that same sequence back, rejecting a stream whose identifier differs from the class constant.
 * The only state shared among the three methods is the per-instance sub-message flag: while it is
 * set, the identifier is neither counted, written nor read. Both ends must therefore agree on the
 * flag and on the field order. Some messages nest HorseRace_MemoInfo objects or carry lists that
 * are written with raw 4-byte count prefixes.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;

/// <summary>
/// Carries a user number and a nickname. On the wire this is the optional identifier, then the
/// long, then the string. GetLength, Save and Load must all list the fields in that same order, or
/// the receiver will read string bytes as part of the long.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Confirm_Sig : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Confirm_Sig()
    {
        // A new instance starts as a top-level message, so its identifier is counted, written and
        // read until SetSubMessageFlag(true) is called.
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        // Returns the class constant, not anything read from a stream; Load uses the same constant
        // to validate incoming data.
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Confirm_Sig";
    }
    public override int GetLength()
    {
        int length = 0;
        // The identifier term is added only while the flag is clear, which matches Save writing it
        // only in that case. With the flag set, the result is just GetLongLength plus
        // GetStringLength.
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llReqUserNo);
        return (length + XDR.Translator.Serializer.GetStringLength(this.strReqUserNick, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The identifier is read as a raw int32 and converted with NetworkToHostOrder,
            // mirroring the HostToNetworkOrder write in Save. If the stream ends first, ReadInt32
            // throws EndOfStreamException.
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                // When the identifiers differ, the four identifier bytes have already been
                // consumed and no field has been assigned yet. The instance keeps its old values,
                // but the stream position has moved past the header.
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Confirm_Sig.Load() - Invalid message identifier");
            }
        }
        // Fields are read in exactly the order Save writes them: the long, then the string.
        this.llReqUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strReqUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The identifier is written with BinaryWriter directly rather than through the
            // serializer, so it always takes four bytes in network byte order.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llReqUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strReqUserNick, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Sender and receiver must use the same setting. If one side writes the identifier and the
        // other does not expect it, every later field is misread by four bytes.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 176865162;
    private bool bSubMessageFlag;
    public long llReqUserNo;
    public string strReqUserNick;
}

/// <summary>
/// Repeats the requester's number and nickname and adds an int result that is written last. nResult
/// is declared before strReqUserNick, but declaration order has no effect; the wire order comes
/// only from Save and Load, which put the string first.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Confirm_Result_Req : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Confirm_Result_Req()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Confirm_Result_Req";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llReqUserNo);
        length += XDR.Translator.Serializer.GetStringLength(this.strReqUserNick, string.Empty);
        // Total length is the identifier (when not a sub-message), the long, the string and then
        // the result int, summed in Save order.
        return (length + XDR.Translator.Serializer.GetIntLength(this.nResult));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Confirm_Result_Req.Load() - Invalid message identifier");
            }
        }
        this.llReqUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strReqUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        // The result is read after the nickname because Save writes it after the nickname; reading
        // it earlier would interpret string bytes as the int.
        this.nResult = XDR.Translator.Serializer.LoadInt(stream);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llReqUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strReqUserNick, string.Empty);
        XDR.Translator.Serializer.SaveInt(stream, this.nResult);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 33572090;
    private bool bSubMessageFlag;
    public long llReqUserNo;
    public int nResult;
    public string strReqUserNick;
}

/// <summary>
/// The payload has five fields in this order: requester long, requester nickname, result int, error
/// code int and error message string. The code treats the result and error code as independent
/// values and never derives one from the other.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Confirm_Result_Ans : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Confirm_Result_Ans()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Confirm_Result_Ans";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llReqUserNo);
        length += XDR.Translator.Serializer.GetStringLength(this.strReqUserNick, string.Empty);
        length += XDR.Translator.Serializer.GetIntLength(this.nResult);
        length += XDR.Translator.Serializer.GetIntLength(this.nErrorCode);
        // Each of the five payload fields adds its own serializer-reported size, and the
        // identifier is added only when the flag is clear, keeping the count aligned with what
        // Save writes.
        return (length + XDR.Translator.Serializer.GetStringLength(this.strErrorMessage, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Confirm_Result_Ans.Load() - Invalid message identifier");
            }
        }
        this.llReqUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strReqUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        this.nResult = XDR.Translator.Serializer.LoadInt(stream);
        this.nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
        // The error message is the last field read, so a stream that ends early fails here, after
        // the first four fields have already been overwritten.
        this.strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llReqUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strReqUserNick, string.Empty);
        XDR.Translator.Serializer.SaveInt(stream, this.nResult);
        XDR.Translator.Serializer.SaveInt(stream, this.nErrorCode);
        XDR.Translator.Serializer.SaveString(stream, this.strErrorMessage, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 198557306;
    private bool bSubMessageFlag;
    public long llReqUserNo;
    public int nErrorCode;
    public int nResult;
    public string strErrorMessage;
    public string strReqUserNick;
}

/// <summary>
/// Has the same payload shape as Cmd_HorseRace_PrivateChat_Confirm_Result_Ans (long, string, int,
/// int, string), but its first two fields hold the answering user's number and nickname. Because
/// the layouts match, only the identifier check tells the two apart on the wire.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Confirm_Result_Sig : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Confirm_Result_Sig()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Confirm_Result_Sig";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llAnsUserNo);
        length += XDR.Translator.Serializer.GetStringLength(this.strAnsUserNick, string.Empty);
        length += XDR.Translator.Serializer.GetIntLength(this.nResult);
        length += XDR.Translator.Serializer.GetIntLength(this.nErrorCode);
        return (length + XDR.Translator.Serializer.GetStringLength(this.strErrorMessage, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // As a sub-message this check is skipped, so bytes written by the Ans class would load
            // here field by field without any error.
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Confirm_Result_Sig.Load() - Invalid message identifier");
            }
        }
        // The answering user's number comes first, followed by the nickname, result, error code
        // and message, matching Save.
        this.llAnsUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strAnsUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        this.nResult = XDR.Translator.Serializer.LoadInt(stream);
        this.nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
        this.strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llAnsUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strAnsUserNick, string.Empty);
        XDR.Translator.Serializer.SaveInt(stream, this.nResult);
        XDR.Translator.Serializer.SaveInt(stream, this.nErrorCode);
        XDR.Translator.Serializer.SaveString(stream, this.strErrorMessage, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 249161322;
    private bool bSubMessageFlag;
    public long llAnsUserNo;
    public int nErrorCode;
    public int nResult;
    public string strAnsUserNick;
    public string strErrorMessage;
}

/// <summary>
/// Sends only a recipient user number and the chat text; no sender field is carried in this
/// direction.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Msg_Req : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Msg_Req()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Msg_Req";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llRecvUserNo);
        // Length is the optional identifier plus the recipient long and the chat string.
        return (length + XDR.Translator.Serializer.GetStringLength(this.strChatMsg, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Msg_Req.Load() - Invalid message identifier");
            }
        }
        this.llRecvUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strChatMsg = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llRecvUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strChatMsg, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 112311098;
    private bool bSubMessageFlag;
    public long llRecvUserNo;
    public string strChatMsg;
}

/// <summary>
/// Holds the recipient number, the sender number and nickname, and the chat text. The two longs are
/// written back to back. Swapping them in only one of Save or Load would raise no error but would
/// silently exchange the two user numbers.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Msg_Sig : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Msg_Sig()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Msg_Sig";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llRecvUserNo);
        length += XDR.Translator.Serializer.GetLongLength(this.llSendUserNo);
        length += XDR.Translator.Serializer.GetStringLength(this.strSendUserNick, string.Empty);
        return (length + XDR.Translator.Serializer.GetStringLength(this.strChatMsg, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Msg_Sig.Load() - Invalid message identifier");
            }
        }
        // The recipient number is read before the sender number because Save writes them in that
        // order.
        this.llRecvUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.llSendUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strSendUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        this.strChatMsg = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llRecvUserNo);
        XDR.Translator.Serializer.SaveLong(stream, this.llSendUserNo);
        // The sender nickname goes before the chat text; the receiver depends on this order to
        // split the two strings.
        XDR.Translator.Serializer.SaveString(stream, this.strSendUserNick, string.Empty);
        XDR.Translator.Serializer.SaveString(stream, this.strChatMsg, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 51791962;
    private bool bSubMessageFlag;
    public long llRecvUserNo;
    public long llSendUserNo;
    public string strChatMsg;
    public string strSendUserNick;
}

/// <summary>
/// Carries a single recipient user number after the optional identifier.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Leave_Req : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Leave_Req()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Leave_Req";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag set, the result is just GetLongLength of the recipient number.
        return (length + XDR.Translator.Serializer.GetLongLength(this.llRecvUserNo));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Leave_Req.Load() - Invalid message identifier");
            }
        }
        this.llRecvUserNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llRecvUserNo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 54547818;
    private bool bSubMessageFlag;
    public long llRecvUserNo;
}

/// <summary>
/// Carries only an error code and message, with no user fields, so the result of a leave can only
/// be read from these two values.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Leave_Ans : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Leave_Ans()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Leave_Ans";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(this.nErrorCode);
        return (length + XDR.Translator.Serializer.GetStringLength(this.strErrorMessage, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Leave_Ans.Load() - Invalid message identifier");
            }
        }
        // The error code int is read before the message string, mirroring Save.
        this.nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
        this.strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.nErrorCode);
        XDR.Translator.Serializer.SaveString(stream, this.strErrorMessage, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 107362106;
    private bool bSubMessageFlag;
    public int nErrorCode;
    public string strErrorMessage;
}

/// <summary>
/// Identifies who left with a user number followed by a nickname.
/// </summary>
public sealed class Cmd_HorseRace_PrivateChat_Leave_Sig : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_PrivateChat_Leave_Sig()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_PrivateChat_Leave_Sig";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(this.llLeaveUserNo);
        return (length + XDR.Translator.Serializer.GetStringLength(this.strLeaveUserNick, string.Empty));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_PrivateChat_Leave_Sig.Load() - Invalid message identifier");
            }
        }
        // The number is read first and then the nickname, the same order in which Save writes
        // them.
        this.llLeaveUserNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strLeaveUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llLeaveUserNo);
        XDR.Translator.Serializer.SaveString(stream, this.strLeaveUserNick, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 215517850;
    private bool bSubMessageFlag;
    public long llLeaveUserNo;
    public string strLeaveUserNick;
}

/// <summary>
/// Has no payload. With the flag clear, Save writes just the four identifier bytes and Load only
/// validates them. With the flag set, GetLength returns 0 and both Save and Load touch no bytes.
/// </summary>
public sealed class Cmd_HorseRace_MemoList_Req : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_MemoList_Req()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_MemoList_Req";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Only the identifier can contribute to the length, since the message has no fields.
        return length;
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_MemoList_Req.Load() - Invalid message identifier");
            }
        }
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 160961978;
    private bool bSubMessageFlag;
}

/// <summary>
/// Carries three lists (received memos, sent memos and user numbers), each written as a raw 4-byte
/// count followed by its entries. Entries are nested HorseRace_MemoInfo messages or serializer
/// longs.
/// </summary>
public sealed class Cmd_HorseRace_MemoList_Ans : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_MemoList_Ans()
    {
        // The lists are created here so that Load can clear and refill them and so that GetLength
        // and Save can iterate over them. If a caller assigns null to any list, the foreach over
        // it throws NullReferenceException.
        this.vecRecvMemoList = new List<HorseRace_MemoInfo>();
        this.vecSendMemoList = new List<HorseRace_MemoInfo>();
        this.vecBlockMemoUserNoList = new List<long>();
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_MemoList_Ans";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The literal 4 matches the raw count written by stream.Write(int), which always takes
        // four bytes rather than a serializer-sized int. With the flag set and all three lists
        // empty, the length is 4 + 4 + 4 = 12.
        length += 4;
        foreach (HorseRace_MemoInfo recvMemo in this.vecRecvMemoList)
        {
            // Each memo adds its own nested-message length, so the total grows with the contents
            // of each memo, not just with the number of entries.
            length += XDR.Translator.Serializer.GetMessageLength(recvMemo);
        }
        length += 4;
        foreach (HorseRace_MemoInfo sendMemo in this.vecSendMemoList)
        {
            length += XDR.Translator.Serializer.GetMessageLength(sendMemo);
        }
        length += 4;
        foreach (long blockUserNo in this.vecBlockMemoUserNoList)
        {
            // Each user number adds GetLongLength, matching SaveLong in Save.
            length += XDR.Translator.Serializer.GetLongLength(blockUserNo);
        }
        return length;
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_MemoList_Ans.Load() - Invalid message identifier");
            }
        }
        // Clearing first means Load replaces the contents of a reused instance instead of
        // appending to them.
        this.vecRecvMemoList.Clear();
        // The count is read as a raw big-endian int32, mirroring Save. A count of zero or less
        // leaves the list empty because the loop body never runs.
        int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++)
        {
            // A fresh object is created for each entry so that list items do not share one
            // instance being overwritten by LoadMessage.
            HorseRace_MemoInfo recvMemo = new HorseRace_MemoInfo();
            XDR.Translator.Serializer.LoadMessage(stream, recvMemo);
            this.vecRecvMemoList.Add(recvMemo);
        }
        this.vecSendMemoList.Clear();
        // The same count variable is reused for the second list; it must be read again here
        // because each list has its own prefix.
        count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++)
        {
            HorseRace_MemoInfo sendMemo = new HorseRace_MemoInfo();
            XDR.Translator.Serializer.LoadMessage(stream, sendMemo);
            this.vecSendMemoList.Add(sendMemo);
        }
        this.vecBlockMemoUserNoList.Clear();
        // The third count prefix is followed by plain longs rather than nested messages.
        count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; i++)
        {
            long blockUserNo = XDR.Translator.Serializer.LoadLong(stream);
            this.vecBlockMemoUserNoList.Add(blockUserNo);
        }
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count comes from List.Count at the moment of writing. If a list changes between
        // GetLength and Save, the predicted length and the written bytes disagree.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecRecvMemoList.Count));
        foreach (HorseRace_MemoInfo recvMemo in this.vecRecvMemoList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, recvMemo);
        }
        stream.Write(IPAddress.HostToNetworkOrder(this.vecSendMemoList.Count));
        foreach (HorseRace_MemoInfo sendMemo in this.vecSendMemoList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, sendMemo);
        }
        // The user number list is written last, after both memo lists, which is the order Load
        // expects.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecBlockMemoUserNoList.Count));
        foreach (long blockUserNo in this.vecBlockMemoUserNoList)
        {
            XDR.Translator.Serializer.SaveLong(stream, blockUserNo);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 222669178;
    private bool bSubMessageFlag;
    public List<long> vecBlockMemoUserNoList;
    public List<HorseRace_MemoInfo> vecRecvMemoList;
    public List<HorseRace_MemoInfo> vecSendMemoList;
}

/// <summary>
/// Wraps exactly one HorseRace_MemoInfo after the optional identifier.
/// </summary>
public sealed class Cmd_HorseRace_NewMemo_Sig : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_NewMemo_Sig()
    {
        // The memo is created here because Load fills this existing object through LoadMessage
        // instead of assigning a new one.
        this.MemoInfo = new HorseRace_MemoInfo();
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_NewMemo_Sig";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The length is the identifier term plus whatever the nested memo reports for itself.
        return (length + XDR.Translator.Serializer.GetMessageLength(this.MemoInfo));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_NewMemo_Sig.Load() - Invalid message identifier");
            }
        }
        // Loading into the existing MemoInfo means a caller holding a reference to it sees the new
        // values.
        XDR.Translator.Serializer.LoadMessage(stream, this.MemoInfo);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveMessage(stream, this.MemoInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 209519946;
    private bool bSubMessageFlag;
    public HorseRace_MemoInfo MemoInfo;
}

/// <summary>
/// Carries a single memo number after the optional identifier.
/// </summary>
public sealed class Cmd_HorseRace_Read_Memo_Req : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_Read_Memo_Req()
    {
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_Read_Memo_Req";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag clear, the length is GetIntLength of the identifier plus GetLongLength of
        // the memo number.
        return (length + XDR.Translator.Serializer.GetLongLength(this.llMemoNo));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_Read_Memo_Req.Load() - Invalid message identifier");
            }
        }
        this.llMemoNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llMemoNo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 15597530;
    private bool bSubMessageFlag;
    public long llMemoNo;
}

/// <summary>
/// The payload is an int list type, a long member number, a content string and then a nested memo,
/// written in that order. MemoInfo is created in the constructor so that Load can fill it in place.
/// </summary>
public sealed class Cmd_HorseRace_Read_Memo_Ans : XDR.IMessage
{
    // Constructor
    public Cmd_HorseRace_Read_Memo_Ans()
    {
        this.MemoInfo = new HorseRace_MemoInfo();
        this.bSubMessageFlag = false;
    }

    // Methods
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "Cmd_HorseRace_Read_Memo_Ans";
    }
    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(this.nMemoListType);
        length += XDR.Translator.Serializer.GetLongLength(this.llMemberNo);
        length += XDR.Translator.Serializer.GetStringLength(this.strContent, string.Empty);
        // The nested memo's length is added last, matching its position at the end of Save.
        return (length + XDR.Translator.Serializer.GetMessageLength(this.MemoInfo));
    }
    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int messageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_Read_Memo_Ans.Load() - Invalid message identifier");
            }
        }
        // The scalar fields are read before the nested memo, so the memo is only loaded once the
        // int, long and string have been consumed.
        this.nMemoListType = XDR.Translator.Serializer.LoadInt(stream);
        this.llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
        this.strContent = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        XDR.Translator.Serializer.LoadMessage(stream, this.MemoInfo);
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.nMemoListType);
        XDR.Translator.Serializer.SaveLong(stream, this.llMemberNo);
        XDR.Translator.Serializer.SaveString(stream, this.strContent, string.Empty);
        // The nested memo is written after the content string; moving it would shift every field
        // that the receiver reads.
        XDR.Translator.Serializer.SaveMessage(stream, this.MemoInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Fields
    public const int nMsgID = 157054394;
    private bool bSubMessageFlag;
    public int nMemoListType;
    public long llMemberNo;
    public string strContent;
    public HorseRace_MemoInfo MemoInfo;
}
