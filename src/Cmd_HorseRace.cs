using System;
using XDR;
using System.IO;
using System.Net;
using System.Collections.Generic;

// Message : 매모 등록 REQ[GameServer <- Client][ID=132385866]
public sealed class Cmd_HorseRace_Write_Memo_Req : IMessage
{
    /// <summary>
    /// The identifier is written first on the wire unless this message is embedded as a
    /// sub-message, and Load rejects any other value with an XDRException.
    /// </summary>
    public const int nMsgID = 132385866;

    /// <summary>
    /// When set, GetLength, Save and Load all skip the 4-byte identifier, so all three must agree;
    /// flipping it between Save and Load shifts every field by 4 bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public int      nMemoType;
    public long     llRecvUserNo;
    public string   strRecvUserNick;
    public string   strContent;

    // Constructor
    public Cmd_HorseRace_Write_Memo_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Write_Memo_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        // The returned length must equal exactly what Save writes, field for field and in the same
        // order, or framing of the following data breaks.
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nMemoType);           // nMemoType(int)
        nLength += XDR.Translator.Serializer.GetLongLength(llRecvUserNo);       // llRecvUserNo(long)
        // A null nickname is measured as an empty string, matching the empty-string default passed
        // to SaveString.
        nLength += XDR.Translator.Serializer.GetStringLength(strRecvUserNick, string.Empty);   // strRecvUserNick(string)
        nLength += XDR.Translator.Serializer.GetStringLength(strContent, string.Empty);        // strContent(string)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Field order here is the wire order and must match GetLength and Load exactly: type,
        // receiver number, receiver nickname, content.
        XDR.Translator.Serializer.SaveInt(stream, nMemoType);              // nMemoType(int)
        XDR.Translator.Serializer.SaveLong(stream, llRecvUserNo);           // llRecvUserNo(long)
        XDR.Translator.Serializer.SaveString(stream, strRecvUserNick, string.Empty);       // strRecvUserNick(string)
        XDR.Translator.Serializer.SaveString(stream, strContent, string.Empty);            // strContent(string)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            // The identifier is converted from network byte order before comparison, mirroring
            // HostToNetworkOrder in Save.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched identifier means the stream holds a different message, so loading stops
            // with an exception before any field is overwritten.
            if (nMsgID != Cmd_HorseRace_Write_Memo_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_Write_Memo_Req.Load() - Invalid message identifier");
        }
        nMemoType = XDR.Translator.Serializer.LoadInt(stream);          // nMemoType(int)
        llRecvUserNo = XDR.Translator.Serializer.LoadLong(stream);          // llRecvUserNo(long)
        strRecvUserNick = XDR.Translator.Serializer.LoadString(stream, string.Empty);        // strRecvUserNick(string)
        strContent = XDR.Translator.Serializer.LoadString(stream, string.Empty);           // strContent(string)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 매모 등록 ANS [GameServer -> Client][ID=105586266]
public sealed class Cmd_HorseRace_Write_Memo_Ans : IMessage
{
    public const int nMsgID = 105586266;

    private bool bSubMessageFlag;

    public int      nErrorCode;
    public string   strErrorMessage;
    /// <summary>
    /// MemoInfo is created up front because LoadMessage fills an existing instance rather than
    /// allocating one; leaving it null would break Load and GetLength.
    /// </summary>
    public HorseRace_MemoInfo   MemoInfo = new HorseRace_MemoInfo();

        // Constructor
    public Cmd_HorseRace_Write_Memo_Ans() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Write_Memo_Ans"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);          // nErrorCode(int)
        nLength += XDR.Translator.Serializer.GetStringLength(strErrorMessage, string.Empty);     // strErrorMessage(string)
        // The nested memo record is measured through the serializer so its own length rules apply;
        // it must stay last to match Save and Load.
        nLength += XDR.Translator.Serializer.GetMessageLength(MemoInfo);        // MemoInfo(HorseRace_MemoInfo)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);          // nErrorCode(int)
        XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);       // strErrorMessage(string)
        XDR.Translator.Serializer.SaveMessage(stream, MemoInfo);        // MemoInfo(HorseRace_MemoInfo)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Write_Memo_Ans.nMsgID)
                throw new XDRException("Cmd_HorseRace_Write_Memo_Ans.Load() - Invalid message identifier");
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);         // nErrorCode(int)
        strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strErrorMessage(string)
        // Loading into the existing MemoInfo overwrites its fields in place, so callers holding a
        // reference to it see the new values.
        XDR.Translator.Serializer.LoadMessage(stream, MemoInfo);        // MemoInfo(HorseRace_MemoInfo)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 매모 삭제 REQ[GameServer <- Client][ID=155492026]
public sealed class Cmd_HorseRace_Delete_Memo_Req : IMessage
{
    public const int nMsgID = 155492026;

    private bool bSubMessageFlag;

    public int  nMemoListType;

    /// <summary>
    /// The list is allocated at construction so Save and GetLength can iterate it even when no
    /// memos were added.
    /// </summary>
    public List<long>       vecDeleteMemoList = new List<long>();

        // Constructor
    public Cmd_HorseRace_Delete_Memo_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Delete_Memo_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nMemoListType);       // nMemoListType(int)
        
        // The list count is always a fixed 4-byte int written directly by Save, not through the
        // serializer, so it is added as a literal; an empty list still costs these 4 bytes.
        nLength += 4; // vecDeleteMemoList Count
        foreach (long elem in vecDeleteMemoList)
        {
            nLength += XDR.Translator.Serializer.GetLongLength(elem);       // vecDeleteMemoList(long)
        }

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nMemoListType);       // nMemoListType(int)

        // The count goes out through HostToNetworkOrder rather than SaveInt, so Load must read it
        // with ReadInt32 and NetworkToHostOrder; changing one side alone desynchronizes every
        // following field.
        stream.Write(IPAddress.HostToNetworkOrder(vecDeleteMemoList.Count));  // vecDeleteMemoList(long) array count
        foreach (long elem in vecDeleteMemoList)
        {
            XDR.Translator.Serializer.SaveLong(stream, elem);           // vecDeleteMemoList(long)
        }
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Delete_Memo_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_Delete_Memo_Req.Load() - Invalid message identifier");
        }
        nMemoListType = XDR.Translator.Serializer.LoadInt(stream);     // nMemoListType(int)

        // Clearing first makes Load replace rather than append, so reusing one instance for
        // several loads never accumulates stale memo numbers.
        vecDeleteMemoList.Clear();
        // The element count is read raw in network byte order, matching the 4-byte big-endian
        // count written by Save; a negative count skips the loop and leaves the list empty.
        int nVecDeleteMemoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVecDeleteMemoListCount; i++)
        {
            long vecDeleteMemoListElem;
            vecDeleteMemoListElem = XDR.Translator.Serializer.LoadLong(stream);    // vecDeleteMemoList(long)
            vecDeleteMemoList.Add(vecDeleteMemoListElem);
        }
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 매모 차단 REQ[GameServer <- Client][ID=104881626]
public sealed class Cmd_HorseRace_Block_Memo_Req : IMessage
{
    public const int nMsgID = 104881626;

    private bool bSubMessageFlag;

    public long     llBlockUserNo;

        // Constructor
    public Cmd_HorseRace_Block_Memo_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Block_Memo_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(llBlockUserNo);      // llBlockUserNo(long)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, llBlockUserNo);      // llBlockUserNo(long)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Block_Memo_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_Block_Memo_Req.Load() - Invalid message identifier");
        }
        llBlockUserNo = XDR.Translator.Serializer.LoadLong(stream);     // llBlockUserNo(long)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 매모 차단 해제 REQ[GameServer <- Client][ID=172625706]
public sealed class Cmd_HorseRace_UnBlock_Memo_Req : IMessage
{
    public const int nMsgID = 172625706;

    private bool bSubMessageFlag;

    public long     llUnBlockUserNo;

        // Constructor
    public Cmd_HorseRace_UnBlock_Memo_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_UnBlock_Memo_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(llUnBlockUserNo);      // llUnBlockUserNo(long)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, llUnBlockUserNo);        // llUnBlockUserNo(long)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_UnBlock_Memo_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_UnBlock_Memo_Req.Load() - Invalid message identifier");
        }
        llUnBlockUserNo = XDR.Translator.Serializer.LoadLong(stream);       // llUnBlockUserNo(long)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 메모 아이템 획득 REQ[GameServer <- Client][ID=113229818]
public sealed class Cmd_HorseRace_Memo_GetItem_Req : IMessage
{
    public const int nMsgID = 113229818;

    private bool bSubMessageFlag;

    public long     llMemoNo;
    
        // Constructor
    public Cmd_HorseRace_Memo_GetItem_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Memo_GetItem_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(llMemoNo);       // llMemoNo(long)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, llMemoNo);       // llMemoNo(long)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Memo_GetItem_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_Memo_GetItem_Req.Load() - Invalid message identifier");
        }
        llMemoNo = XDR.Translator.Serializer.LoadLong(stream);      // llMemoNo(long)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 메모 아이템 획득 ANS[GameServer -> Client][ID=59840874]
public sealed class Cmd_HorseRace_Memo_GetItem_Ans : IMessage
{
    public const int nMsgID = 59840874;

    private bool bSubMessageFlag;

    public int      nErrorCode;

    public List<long>                vecMemoNoList = new List<long>();
    /// <summary>
    /// Both lists start empty so an answer that is saved without being filled still writes two zero
    /// counts.
    /// </summary>
    public List<HorseRace_AssetInfo> vecUpdatedAssetList = new List<HorseRace_AssetInfo>();

        // Constructor
    public Cmd_HorseRace_Memo_GetItem_Ans() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Memo_GetItem_Ans"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);      // nErrorCode(int)
        // Each list carries its own 4-byte count prefix; two empty lists still add 8 bytes beyond
        // the error code.
        nLength += 4; // vecMemoNoList Count
        foreach (long elem in vecMemoNoList)
        {
            nLength += XDR.Translator.Serializer.GetLongLength(elem);       // vecMemoNoList(long)
        }
        nLength += 4; // vecUpdatedAssetList Count
        foreach (IMessage elem in vecUpdatedAssetList)
        {
            nLength += XDR.Translator.Serializer.GetMessageLength(elem);    // vecUpdatedAssetList(HorseRace_AssetInfo)
        }

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);      // nErrorCode(int)

        stream.Write(IPAddress.HostToNetworkOrder(vecMemoNoList.Count));  // vecMemoNoList(long) array count
        foreach (long elem in vecMemoNoList)
        {
            XDR.Translator.Serializer.SaveLong(stream, elem);       // vecMemoNoList(long)
        }

        // Like the memo list, this count is written raw in network byte order and must stay in
        // step with the ReadInt32 in Load.
        stream.Write(IPAddress.HostToNetworkOrder(vecUpdatedAssetList.Count));    // vecUpdatedAssetList(HorseRace_AssetInfo) array count
        foreach (IMessage elem in vecUpdatedAssetList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, elem);    // vecUpdatedAssetList(HorseRace_AssetInfo)
        }
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Memo_GetItem_Ans.nMsgID)
                throw new XDRException("Cmd_HorseRace_Memo_GetItem_Ans.Load() - Invalid message identifier");
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);     // nErrorCode(int)

        vecMemoNoList.Clear();
        // Memo numbers are read before the asset list because Save writes them in that order;
        // swapping the loops would misread the asset count as a memo number.
        int nVecMemoNoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVecMemoNoListCount; i++)
        {
            long vecMemoNoListElem;
            vecMemoNoListElem = XDR.Translator.Serializer.LoadLong(stream);    // vecMemoNoList(long)
            vecMemoNoList.Add(vecMemoNoListElem);
        }

        // The list is cleared before reading so a reused answer object holds only the assets from
        // this message.
        vecUpdatedAssetList.Clear();
        int nVecUpdatedAssetListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nVecUpdatedAssetListCount; i++)
        {
            // A fresh HorseRace_AssetInfo is created per element because LoadMessage fills an
            // existing instance; reusing one object would leave every list entry pointing at the
            // last asset read.
            HorseRace_AssetInfo vecUpdatedAssetListElem = new HorseRace_AssetInfo();
            XDR.Translator.Serializer.LoadMessage(stream, vecUpdatedAssetListElem);    // vecUpdatedAssetList(HorseRace_AssetInfo)
            vecUpdatedAssetList.Add(vecUpdatedAssetListElem);
        }
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 주인 요청 명령[로그인/이벤트별] REQ[GameServer <- Client][ID=228565242]
public sealed class Cmd_HorseRace_DeliveryItem_Req : IMessage
{
    public const int nMsgID = 228565242;

    private bool bSubMessageFlag;

    public long     llItemDeliverySeq;
    public long     llTransactionID;
    public string   strDeliveryReceipt;
    
        // Constructor
    public Cmd_HorseRace_DeliveryItem_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_DeliveryItem_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Field order is delivery sequence, transaction ID, then receipt string, and must be the
        // same in Save and Load.
        nLength += XDR.Translator.Serializer.GetLongLength(llItemDeliverySeq);      // llItemDeliverySeq(long)
        nLength += XDR.Translator.Serializer.GetLongLength(llTransactionID);        // llTransactionID(long)
        // A null receipt is measured as an empty string, matching the empty-string default used by
        // SaveString.
        nLength += XDR.Translator.Serializer.GetStringLength(strDeliveryReceipt, string.Empty);     // strDeliveryReceipt(string)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, llItemDeliverySeq);      // llItemDeliverySeq(long)
        XDR.Translator.Serializer.SaveLong(stream, llTransactionID);       // llTransactionID(long)

        XDR.Translator.Serializer.SaveString(stream, strDeliveryReceipt, string.Empty);       // strDeliveryReceipt(string)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_DeliveryItem_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_DeliveryItem_Req.Load() - Invalid message identifier");
        }
        llItemDeliverySeq = XDR.Translator.Serializer.LoadLong(stream);     // llItemDeliverySeq(long)
        llTransactionID = XDR.Translator.Serializer.LoadLong(stream);       // llTransactionID(long)
        
        strDeliveryReceipt = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strDeliveryReceipt(string)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 주인 요청 명령[로그인/이벤트별] ANS[GameServer -> Client][ID=258540314]
public sealed class Cmd_HorseRace_DeliveryItem_Ans : IMessage
{
    public const int nMsgID = 258540314;

    private bool bSubMessageFlag;

    public int      nErrorCode;
    public string   strErrorMessage;

        // Constructor
    public Cmd_HorseRace_DeliveryItem_Ans() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_DeliveryItem_Ans"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);          // nErrorCode(int)
        nLength += XDR.Translator.Serializer.GetStringLength(strErrorMessage, string.Empty);     // strErrorMessage(string)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);          // nErrorCode(int)

        XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);       // strErrorMessage(string)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_DeliveryItem_Ans.nMsgID)
                throw new XDRException("Cmd_HorseRace_DeliveryItem_Ans.Load() - Invalid message identifier");
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);         // nErrorCode(int)

        strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strErrorMessage(string)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 신고하기 REQ[GameServer <- Client][ID=263831722]
public sealed class Cmd_HorseRace_Complaint_Req : IMessage
{
    public const int nMsgID = 263831722;

    private bool bSubMessageFlag;

    public int      nReportPos;
    public int      nReportNType;
    public string   strReportSType;
    public long     llOpMemberNo;
    public string   strOpNickName;
    public long     llMemoNo;
    public string   strDescription;
    
        // Constructor
    public Cmd_HorseRace_Complaint_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Complaint_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Seven fields in fixed order; ints, strings and longs are interleaved, so a reordering in
        // one of GetLength, Save or Load alone corrupts every later field.
        nLength += XDR.Translator.Serializer.GetIntLength(nReportPos);          // nReportPos(int)
        nLength += XDR.Translator.Serializer.GetIntLength(nReportNType);        // nReportNType(int)
        nLength += XDR.Translator.Serializer.GetStringLength(strReportSType, string.Empty);       // strReportSType(string)
        nLength += XDR.Translator.Serializer.GetLongLength(llOpMemberNo);       // llOpMemberNo(long)
        nLength += XDR.Translator.Serializer.GetStringLength(strOpNickName, string.Empty);        // strOpNickName(string)
        nLength += XDR.Translator.Serializer.GetLongLength(llMemoNo);           // llMemoNo(long)
        nLength += XDR.Translator.Serializer.GetStringLength(strDescription, string.Empty);       // strDescription(string)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nReportPos);          // nReportPos(int)
        XDR.Translator.Serializer.SaveInt(stream, nReportNType);        // nReportNType(int)
        XDR.Translator.Serializer.SaveString(stream, strReportSType, string.Empty);       // strReportSType(string)
        XDR.Translator.Serializer.SaveLong(stream, llOpMemberNo);       // llOpMemberNo(long)
        XDR.Translator.Serializer.SaveString(stream, strOpNickName, string.Empty);        // strOpNickName(string)
        XDR.Translator.Serializer.SaveLong(stream, llMemoNo);           // llMemoNo(long)
        XDR.Translator.Serializer.SaveString(stream, strDescription, string.Empty);       // strDescription(string)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Complaint_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_Complaint_Req.Load() - Invalid message identifier");
        }
        nReportPos = XDR.Translator.Serializer.LoadInt(stream);         // nReportPos(int)
        nReportNType = XDR.Translator.Serializer.LoadInt(stream);       // nReportNType(int)
        strReportSType = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strReportSType(string)
        llOpMemberNo = XDR.Translator.Serializer.LoadLong(stream);      // llOpMemberNo(long)
        strOpNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strOpNickName(string)
        llMemoNo = XDR.Translator.Serializer.LoadLong(stream);          // llMemoNo(long)
        
        strDescription = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strDescription(string)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 신고하기 ANS[GameServer -> Client][ID=226930714]
public sealed class Cmd_HorseRace_Complaint_Ans : IMessage
{
    public const int nMsgID = 226930714;

    private bool bSubMessageFlag;

    public int      nReportPos;
    public bool     bResult;
    public long     llSeqId;
    public long     llOpMemberNo;
    public string   strOpNickName;
    
        // Constructor
    public Cmd_HorseRace_Complaint_Ans() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_Complaint_Ans"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(nReportPos);          // nReportPos(int)
        // The boolean is sized by the serializer so its encoded width matches SaveBoolean and
        // LoadBoolean.
        nLength += XDR.Translator.Serializer.GetBooleanLength(bResult);         // bResult(bool)
        nLength += XDR.Translator.Serializer.GetLongLength(llSeqId);            // llSeqId(long)
        nLength += XDR.Translator.Serializer.GetLongLength(llOpMemberNo);       // llOpMemberNo(long)
        nLength += XDR.Translator.Serializer.GetStringLength(strOpNickName, string.Empty);        // strOpNickName(string)

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, nReportPos);          // nReportPos(int)
        XDR.Translator.Serializer.SaveBoolean(stream, bResult);         // bResult(bool)
        XDR.Translator.Serializer.SaveLong(stream, llSeqId);            // llSeqId(long)
        XDR.Translator.Serializer.SaveLong(stream, llOpMemberNo);       // llOpMemberNo(long)
        
        XDR.Translator.Serializer.SaveString(stream, strOpNickName, string.Empty);        // strOpNickName(string)
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_Complaint_Ans.nMsgID)
                throw new XDRException("Cmd_HorseRace_Complaint_Ans.Load() - Invalid message identifier");
        }
        nReportPos = XDR.Translator.Serializer.LoadInt(stream);         // nReportPos(int)
        bResult = XDR.Translator.Serializer.LoadBoolean(stream);        // bResult(bool)
        llSeqId = XDR.Translator.Serializer.LoadLong(stream);           // llSeqId(long)
        llOpMemberNo = XDR.Translator.Serializer.LoadLong(stream);      // llOpMemberNo(long)
        
        strOpNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);       // strOpNickName(string)
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
// Message : 전체 친구 리스트 요청 REQ[GameServer <- Client][ID=231381514]
public sealed class Cmd_HorseRace_All_FriendList_Req : IMessage
{
    public const int nMsgID = 231381514;

    private bool bSubMessageFlag;

        // Constructor
    public Cmd_HorseRace_All_FriendList_Req() { bSubMessageFlag = false; }

    /// <summary>
    /// Get message identifier.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public int     GetID() { return nMsgID; }

    /// <summary>
    /// Get message name.
    /// </summary>
    /// <returns>Message identifier</returns>
    override public string  GetName() { return "Cmd_HorseRace_All_FriendList_Req"; }

    /// <summary>
    /// 메시지 길이 반환.
    /// </summary>
    /// <returns>Message Length</returns>
    override public int     GetLength()
    {
        // This request carries no payload: with the sub-message flag set its length is zero and
        // Save writes nothing.
        int nLength = 0;

        // Message identifier
        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        return nLength;
    }

    /// <summary>
    /// 메시지 스트림에 저장 
    /// </summary>
    /// <param name="stream">입력 스트림, BinaryWriter으로 생성됨</param>
    override public void    Save(BinaryWriter stream)
    {
        // Message identifier
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    /// <summary>
    /// 메시지 스트림에서 로딩
    /// </summary>
    /// <param name="stream">출력 스트림, BinaryReader으로 생성됨</param>
    override public void    Load(BinaryReader stream)
    {
    
        // Message identifier
        if (!bSubMessageFlag)
        {
            // Even with no fields, the identifier is still checked so a stray message of another
            // type is rejected.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != Cmd_HorseRace_All_FriendList_Req.nMsgID)
                throw new XDRException("Cmd_HorseRace_All_FriendList_Req.Load() - Invalid message identifier");
        }
    }

    public override void            SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool            GetSubMessageFlag() { return bSubMessageFlag; }
}
