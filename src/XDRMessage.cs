/*
 * Defines the wire messages for a horse race feature. Each is a sealed class deriving from
 * XDR.IMessage that holds plain public fields and converts them to and from a binary stream. In
 * every class, GetLength sums the encoded size, Save writes the fields and Load reads them back,
 * all three in one fixed field order that the other end must share. A standalone message starts
 * with its own 4-byte identifier in network byte order, and the private sub-message flag drops
 * that prefix from length, write and read alike. Two classes nest other messages: one embeds a
 * single message and the other holds a count-prefixed list of position records.
 */
using System;
using System.IO;
using System.Net;

/// <summary>
/// Holds one mission's settings as ints and a bool. After them comes an embedded
/// HorseRace_MissionRewardInfo, which is written through the serializer's message helpers rather
/// than field by field.
/// </summary>
public  sealed class HorseRace_MissionMastInfo : XDR.IMessage
{
    /// <summary>
    /// This identifier is written first when the message stands alone, and Load rejects any stream
    /// whose first big-endian int differs from it.
    /// </summary>
    public  const  int nMsgID = 8355034;
    /// <summary>
    /// When true, the identifier prefix is skipped by GetLength, Save and Load together. Writer and
    /// reader must hold the same setting, or every later field is read four bytes out of place.
    /// </summary>
    private bool    bSubMessageFlag;
    public  int    nMissionNo;
    public  int    nMissionType;
    public  int    nMissionGroupId;
    public  int    nMissionRepeatCount;
    public  bool   bIsAccumMission;
    public  int    nMissionStage;
    public  int    nMissionClearType;
    public  int    nMissionClearPoint;
    public  int    nMissionRealClearPoint;
    /// <summary>
    /// Created with the object, so Load fills this existing instance and Save has something to
    /// write even if the mission fields were never set.
    /// </summary>
    public  HorseRace_MissionRewardInfo clMissionBenefitInfo = new HorseRace_MissionRewardInfo();
    public HorseRace_MissionMastInfo()
    {
        // Standalone by default, so a freshly built message carries its identifier.
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_MissionMastInfo";
    }
    public  override int GetLength()
    {
        // Must add the same items in the same order as Save; if a field is added to one method but
        // not the other, a caller sizing a buffer from this sum gets the wrong size.
        int len = 0;
        // The identifier is counted only for a standalone message, matching the conditional write
        // in Save.
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nMissionNo);
        len += XDR.Translator.Serializer.GetIntLength(nMissionType);
        len += XDR.Translator.Serializer.GetIntLength(nMissionGroupId);
        len += XDR.Translator.Serializer.GetIntLength(nMissionRepeatCount);
        len += XDR.Translator.Serializer.GetBooleanLength(bIsAccumMission);
        len += XDR.Translator.Serializer.GetIntLength(nMissionStage);
        len += XDR.Translator.Serializer.GetIntLength(nMissionClearType);
        len += XDR.Translator.Serializer.GetIntLength(nMissionClearPoint);
        len += XDR.Translator.Serializer.GetIntLength(nMissionRealClearPoint);
        // The embedded reward message contributes whatever length the serializer's message helper
        // reports for it.
        len += XDR.Translator.Serializer.GetMessageLength(clMissionBenefitInfo);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        // BinaryWriter writes ints little-endian, so on a little-endian host HostToNetworkOrder
        // swaps the bytes first and the identifier lands big-endian. Load reverses this with
        // NetworkToHostOrder.
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nMissionNo);
        XDR.Translator.Serializer.SaveInt(stream, nMissionType);
        XDR.Translator.Serializer.SaveInt(stream, nMissionGroupId);
        XDR.Translator.Serializer.SaveInt(stream, nMissionRepeatCount);
        XDR.Translator.Serializer.SaveBoolean(stream, bIsAccumMission);
        XDR.Translator.Serializer.SaveInt(stream, nMissionStage);
        XDR.Translator.Serializer.SaveInt(stream, nMissionClearType);
        XDR.Translator.Serializer.SaveInt(stream, nMissionClearPoint);
        XDR.Translator.Serializer.SaveInt(stream, nMissionRealClearPoint);
        // Written last, so its bytes directly follow nMissionRealClearPoint, and Load must read it
        // at that same point.
        XDR.Translator.Serializer.SaveMessage(stream, clMissionBenefitInfo);
    }
    public  override void Load(BinaryReader stream)
    {
        // A sub-message has no identifier to check, so reading begins straight at the first field.
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Thrown before any field is assigned, so a rejected stream leaves the previous field
            // values untouched, although four bytes of the stream have already been consumed.
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_MissionMastInfo.Load() - Invalid message identifier");
        }
        nMissionNo = XDR.Translator.Serializer.LoadInt(stream);
        nMissionType = XDR.Translator.Serializer.LoadInt(stream);
        nMissionGroupId = XDR.Translator.Serializer.LoadInt(stream);
        nMissionRepeatCount = XDR.Translator.Serializer.LoadInt(stream);
        // The boolean sits between int fields and its width comes from the serializer; reading it
        // with any other helper would shift every later field.
        bIsAccumMission = XDR.Translator.Serializer.LoadBoolean(stream);
        nMissionStage = XDR.Translator.Serializer.LoadInt(stream);
        nMissionClearType = XDR.Translator.Serializer.LoadInt(stream);
        nMissionClearPoint = XDR.Translator.Serializer.LoadInt(stream);
        nMissionRealClearPoint = XDR.Translator.Serializer.LoadInt(stream);
        // The existing instance is passed in and the call cannot replace the field, so
        // clMissionBenefitInfo still refers to the same object after Load.
        XDR.Translator.Serializer.LoadMessage(stream, clMissionBenefitInfo);
    }
    /// <summary>
    /// Must be set the same way on the writing and the reading side before GetLength, Save or Load,
    /// because all three consult it.
    /// </summary>
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Tracks progress on one mission as three ints: the mission number, the current clear point and a
/// state code.
/// </summary>
public  sealed class HorseRace_MissionUserInfo : XDR.IMessage
{
    public  const  int nMsgID = 43340938;
    private bool    bSubMessageFlag;
    public  int    nMissionNo;
    public  int    nCurrentClearPoint;
    public  int    nMissionState;
    public HorseRace_MissionUserInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_MissionUserInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        // With the flag clear the total is the identifier plus three ints; with it set, only the
        // three fields are counted.
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nMissionNo);
        len += XDR.Translator.Serializer.GetIntLength(nCurrentClearPoint);
        len += XDR.Translator.Serializer.GetIntLength(nMissionState);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        // The prefix is written directly through BinaryWriter rather than the serializer, so it is
        // always four bytes, however SaveInt encodes the fields.
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nMissionNo);
        XDR.Translator.Serializer.SaveInt(stream, nCurrentClearPoint);
        XDR.Translator.Serializer.SaveInt(stream, nMissionState);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched identifier means the stream holds another message type or is out of
            // step; the exception stops the load before nMissionNo is assigned.
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_MissionUserInfo.Load() - Invalid message identifier");
        }
        // Fields are read in exactly the order Save wrote them. Nothing checks their ranges, so
        // nMissionState can come back as any int.
        nMissionNo = XDR.Translator.Serializer.LoadInt(stream);
        nCurrentClearPoint = XDR.Translator.Serializer.LoadInt(stream);
        nMissionState = XDR.Translator.Serializer.LoadInt(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Describes one ranking entry: two longs, two strings, five ints, a long score and a flag. It is
/// the only class here with string fields.
/// </summary>
public  sealed class HorseRace_RankingInfo : XDR.IMessage
{
    public  const  int nMsgID = 110631114;
    private bool    bSubMessageFlag;
    public  long    llMemberNo;
    public  long    llUserNo;
    public  string    strNickName;
    public  string    strPhotoUrl;
    public  int    nWorld;
    public  int    nClubK;
    public  int    nChannelLevel;
    public  int    nLevel;
    public  int    nRank;
    public  long    llScore;
    public  bool   bCanVaunt;
    public HorseRace_RankingInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_RankingInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetLongLength(llMemberNo);
        len += XDR.Translator.Serializer.GetLongLength(llUserNo);
        // Because strings vary in length, this total changes with the text, unlike the fixed-size
        // fields. The same string.Empty second argument is passed to the length, save and load
        // helpers, which keeps the three calls consistent.
        len += XDR.Translator.Serializer.GetStringLength(strNickName, string.Empty);
        len += XDR.Translator.Serializer.GetStringLength(strPhotoUrl, string.Empty);
        len += XDR.Translator.Serializer.GetIntLength(nWorld);
        len += XDR.Translator.Serializer.GetIntLength(nClubK);
        len += XDR.Translator.Serializer.GetIntLength(nChannelLevel);
        len += XDR.Translator.Serializer.GetIntLength(nLevel);
        len += XDR.Translator.Serializer.GetIntLength(nRank);
        len += XDR.Translator.Serializer.GetLongLength(llScore);
        len += XDR.Translator.Serializer.GetBooleanLength(bCanVaunt);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
        XDR.Translator.Serializer.SaveLong(stream, llUserNo);
        // The nickname precedes the photo URL. Swapping these two lines without swapping them in
        // Load would give each field the other's text, and no error would be raised because both
        // are strings.
        XDR.Translator.Serializer.SaveString(stream, strNickName, string.Empty);
        XDR.Translator.Serializer.SaveString(stream, strPhotoUrl, string.Empty);
        XDR.Translator.Serializer.SaveInt(stream, nWorld);
        XDR.Translator.Serializer.SaveInt(stream, nClubK);
        XDR.Translator.Serializer.SaveInt(stream, nChannelLevel);
        XDR.Translator.Serializer.SaveInt(stream, nLevel);
        XDR.Translator.Serializer.SaveInt(stream, nRank);
        XDR.Translator.Serializer.SaveLong(stream, llScore);
        XDR.Translator.Serializer.SaveBoolean(stream, bCanVaunt);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_RankingInfo.Load() - Invalid message identifier");
        }
        // The two longs are read first, matching Save. The identifier check above is the only
        // validation, so any stream with this identifier and enough bytes loads without complaint.
        llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
        llUserNo = XDR.Translator.Serializer.LoadLong(stream);
        // LoadString receives the same string.Empty argument as SaveString, so reading and writing
        // treat the value alike.
        strNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        strPhotoUrl = XDR.Translator.Serializer.LoadString(stream, string.Empty);
        nWorld = XDR.Translator.Serializer.LoadInt(stream);
        nClubK = XDR.Translator.Serializer.LoadInt(stream);
        nChannelLevel = XDR.Translator.Serializer.LoadInt(stream);
        nLevel = XDR.Translator.Serializer.LoadInt(stream);
        nRank = XDR.Translator.Serializer.LoadInt(stream);
        llScore = XDR.Translator.Serializer.LoadLong(stream);
        bCanVaunt = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Describes one reward band as eight ints: a ranking type, display order, priority, start and end
/// rank, order type, reward type and count.
/// </summary>
public  sealed class HorseRace_RankingRewardInfo : XDR.IMessage
{
    public  const  int nMsgID = 134389370;
    private bool    bSubMessageFlag;
    public  int    nRankingType;
    public  int    nDisplayOrder;
    public  int    nPriority;
    /// <summary>
    /// No check ties nRewardStartRank to nRewardEndRank; a start above the end serializes
    /// unchanged, and whatever the range means is left to the code that reads these fields.
    /// </summary>
    public  int    nRewardStartRank;
    public  int    nRewardEndRank;
    public  int    nOrderType;
    public  int    nRewardType;
    public  int    nCount;
    public HorseRace_RankingRewardInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_RankingRewardInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        // All eight fields are ints, so adding a field takes one matching line here, in Save and
        // in Load, each at the same position.
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nRankingType);
        len += XDR.Translator.Serializer.GetIntLength(nDisplayOrder);
        len += XDR.Translator.Serializer.GetIntLength(nPriority);
        len += XDR.Translator.Serializer.GetIntLength(nRewardStartRank);
        len += XDR.Translator.Serializer.GetIntLength(nRewardEndRank);
        len += XDR.Translator.Serializer.GetIntLength(nOrderType);
        len += XDR.Translator.Serializer.GetIntLength(nRewardType);
        len += XDR.Translator.Serializer.GetIntLength(nCount);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nRankingType);
        XDR.Translator.Serializer.SaveInt(stream, nDisplayOrder);
        XDR.Translator.Serializer.SaveInt(stream, nPriority);
        XDR.Translator.Serializer.SaveInt(stream, nRewardStartRank);
        XDR.Translator.Serializer.SaveInt(stream, nRewardEndRank);
        XDR.Translator.Serializer.SaveInt(stream, nOrderType);
        XDR.Translator.Serializer.SaveInt(stream, nRewardType);
        XDR.Translator.Serializer.SaveInt(stream, nCount);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Rejects the stream before nRankingType is read whenever the identifier differs.
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_RankingRewardInfo.Load() - Invalid message identifier");
        }
        nRankingType = XDR.Translator.Serializer.LoadInt(stream);
        nDisplayOrder = XDR.Translator.Serializer.LoadInt(stream);
        nPriority = XDR.Translator.Serializer.LoadInt(stream);
        nRewardStartRank = XDR.Translator.Serializer.LoadInt(stream);
        nRewardEndRank = XDR.Translator.Serializer.LoadInt(stream);
        nOrderType = XDR.Translator.Serializer.LoadInt(stream);
        nRewardType = XDR.Translator.Serializer.LoadInt(stream);
        nCount = XDR.Translator.Serializer.LoadInt(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Reports a player's standing for one ranking type: rank, score and percentage for an overall
/// scope and a world scope, plus a last rank, its percentage and a reward flag.
/// </summary>
public  sealed class HorseRace_MyRankingInfo : XDR.IMessage
{
    public  const  int nMsgID = 124176714;
    private bool    bSubMessageFlag;
    public  int    nRankingType;
    public  int    nAllRank;
    public  long    llAllScore;
    /// <summary>
    /// The percentages are floats, and nothing here bounds them to any range.
    /// </summary>
    public  float    fAllPercent;
    public  int    nWorldRank;
    public  long    llWorldScore;
    public  float    fWorldPercent;
    public  int    nLastRank;
    public  float    fLastRankPercent;
    public  bool   bCanRewardLastRank;
    public HorseRace_MyRankingInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_MyRankingInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nRankingType);
        len += XDR.Translator.Serializer.GetIntLength(nAllRank);
        // Field types alternate between int, long and float, so each line must use the helper for
        // its field's type. GetLength, Save and Load pick the same helper for every field.
        len += XDR.Translator.Serializer.GetLongLength(llAllScore);
        len += XDR.Translator.Serializer.GetFloatLength(fAllPercent);
        len += XDR.Translator.Serializer.GetIntLength(nWorldRank);
        len += XDR.Translator.Serializer.GetLongLength(llWorldScore);
        len += XDR.Translator.Serializer.GetFloatLength(fWorldPercent);
        len += XDR.Translator.Serializer.GetIntLength(nLastRank);
        len += XDR.Translator.Serializer.GetFloatLength(fLastRankPercent);
        len += XDR.Translator.Serializer.GetBooleanLength(bCanRewardLastRank);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nRankingType);
        XDR.Translator.Serializer.SaveInt(stream, nAllRank);
        XDR.Translator.Serializer.SaveLong(stream, llAllScore);
        XDR.Translator.Serializer.SaveFloat(stream, fAllPercent);
        XDR.Translator.Serializer.SaveInt(stream, nWorldRank);
        XDR.Translator.Serializer.SaveLong(stream, llWorldScore);
        XDR.Translator.Serializer.SaveFloat(stream, fWorldPercent);
        XDR.Translator.Serializer.SaveInt(stream, nLastRank);
        XDR.Translator.Serializer.SaveFloat(stream, fLastRankPercent);
        XDR.Translator.Serializer.SaveBoolean(stream, bCanRewardLastRank);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_MyRankingInfo.Load() - Invalid message identifier");
        }
        nRankingType = XDR.Translator.Serializer.LoadInt(stream);
        nAllRank = XDR.Translator.Serializer.LoadInt(stream);
        // The order mirrors Save: an int rank, a long score and a float percent, then the same
        // three for the world scope.
        llAllScore = XDR.Translator.Serializer.LoadLong(stream);
        fAllPercent = XDR.Translator.Serializer.LoadFloat(stream);
        nWorldRank = XDR.Translator.Serializer.LoadInt(stream);
        llWorldScore = XDR.Translator.Serializer.LoadLong(stream);
        fWorldPercent = XDR.Translator.Serializer.LoadFloat(stream);
        nLastRank = XDR.Translator.Serializer.LoadInt(stream);
        fLastRankPercent = XDR.Translator.Serializer.LoadFloat(stream);
        bCanRewardLastRank = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Carries one position sample made of four floats, an sbyte and a short. It is the element type of
/// the list in HorseRace_FrameInfo.
/// </summary>
public  sealed class HorseRace_PosInfo : XDR.IMessage
{
    public  const  int nMsgID = 134394266;
    private bool    bSubMessageFlag;
    public  float    fX;
    public  float    fZ;
    public  float    fD;
    public  float    centertf;
    /// <summary>
    /// As an sbyte this field holds -128 to 127.
    /// </summary>
    public  sbyte    chAnimationState;
    /// <summary>
    /// As a short this field holds -32768 to 32767.
    /// </summary>
    public  short    sOffset;
    public HorseRace_PosInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_PosInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetFloatLength(fX);
        len += XDR.Translator.Serializer.GetFloatLength(fZ);
        len += XDR.Translator.Serializer.GetFloatLength(fD);
        len += XDR.Translator.Serializer.GetFloatLength(centertf);
        // The sbyte and short are counted with their own helpers rather than as ints, so this
        // message's size depends on those helpers' widths.
        len += XDR.Translator.Serializer.GetSByteLength(chAnimationState);
        len += XDR.Translator.Serializer.GetShortLength(sOffset);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveFloat(stream, fX);
        XDR.Translator.Serializer.SaveFloat(stream, fZ);
        XDR.Translator.Serializer.SaveFloat(stream, fD);
        XDR.Translator.Serializer.SaveFloat(stream, centertf);
        XDR.Translator.Serializer.SaveSByte(stream, chAnimationState);
        XDR.Translator.Serializer.SaveShort(stream, sOffset);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_PosInfo.Load() - Invalid message identifier");
        }
        fX = XDR.Translator.Serializer.LoadFloat(stream);
        fZ = XDR.Translator.Serializer.LoadFloat(stream);
        fD = XDR.Translator.Serializer.LoadFloat(stream);
        centertf = XDR.Translator.Serializer.LoadFloat(stream);
        chAnimationState = XDR.Translator.Serializer.LoadSByte(stream);
        sOffset = XDR.Translator.Serializer.LoadShort(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Groups one frame: a real time, a race time and a list of position records. The list is written
/// as a count through BinaryWriter, followed by each element through the serializer's message
/// helpers.
/// </summary>
public  sealed class HorseRace_FrameInfo : XDR.IMessage
{
    public  const  int nMsgID = 143535050;
    private bool    bSubMessageFlag;
    public  float    fRealTime;
    public  float    fRaceTime;
    /// <summary>
    /// Initialised with the object, so Save and GetLength can iterate it even when nothing was
    /// added; an empty list encodes as a count of zero and no elements.
    /// </summary>
    public  System.Collections.Generic.List<HorseRace_PosInfo> vecFrameData = new System.Collections.Generic.List<HorseRace_PosInfo>();
    public HorseRace_FrameInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_FrameInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetFloatLength(fRealTime);
        len += XDR.Translator.Serializer.GetFloatLength(fRaceTime);
        // Counts the element-count prefix that Save writes with stream.Write, added by hand
        // because that prefix does not go through a serializer length helper. Example: three
        // positions, standalone, total GetIntLength(nMsgID) plus two float lengths plus 4 plus
        // three element lengths.
        len += 4; /* sizeof(int) */
        // Each element reports its own length, so the total grows linearly with
        // vecFrameData.Count.
        foreach (XDR.IMessage msg in vecFrameData) len += XDR.Translator.Serializer.GetMessageLength(msg);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveFloat(stream, fRealTime);
        XDR.Translator.Serializer.SaveFloat(stream, fRaceTime);
	// The count is byte-swapped like the identifier, so it takes exactly four bytes in network
	// order, matching the literal 4 in GetLength and the ReadInt32 in Load.
	stream.Write(IPAddress.HostToNetworkOrder((int)vecFrameData.Count));
        // Elements are written in list order and Load appends them in the same order, so each
        // element keeps its index through a round trip.
        foreach (XDR.IMessage msg in vecFrameData) XDR.Translator.Serializer.SaveMessage(stream, msg);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_FrameInfo.Load() - Invalid message identifier");
        }
        fRealTime = XDR.Translator.Serializer.LoadFloat(stream);
        fRaceTime = XDR.Translator.Serializer.LoadFloat(stream);
        // Cleared first, so loading into a reused instance replaces the earlier frame data instead
        // of appending to it.
        vecFrameData.Clear();
	// The count is used exactly as read: zero or a negative value makes the loop below run no
	// times, while a large positive value makes it try to read that many elements.
	int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	for (int i = 0; i < count; i++)
        {
            // A new object is created for each element, so the list entries never share an
            // instance.
            HorseRace_PosInfo Data = new HorseRace_PosInfo();
            // The element's flag is false from its constructor when it is passed here, so the
            // identifier check in HorseRace_PosInfo.Load applies unless LoadMessage changes the
            // flag first.
            XDR.Translator.Serializer.LoadMessage(stream, Data);
            vecFrameData.Add(Data);
        }
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Pairs a level number with a required amount stored as a long.
/// </summary>
public  sealed class HorseRace_ClubK_LevelInfo : XDR.IMessage
{
    public  const  int nMsgID = 264910250;
    private bool    bSubMessageFlag;
    public  int    nLevel;
    public  long    llRequiredMoney;
    public HorseRace_ClubK_LevelInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_ClubK_LevelInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nLevel);
        // The long must go through the long helper; using the int helper instead would misalign
        // every field and message read after it.
        len += XDR.Translator.Serializer.GetLongLength(llRequiredMoney);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nLevel);
        XDR.Translator.Serializer.SaveLong(stream, llRequiredMoney);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before nLevel is read.
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_ClubK_LevelInfo.Load() - Invalid message identifier");
        }
        nLevel = XDR.Translator.Serializer.LoadInt(stream);
        llRequiredMoney = XDR.Translator.Serializer.LoadLong(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// A price record with an int pay type and float original and sale prices. Nothing here requires
/// fSalePrice to be at most fOriginalPrice.
/// </summary>
public  sealed class HorseRace_ItemPriceInfo : XDR.IMessage
{
    public  const  int nMsgID = 60698746;
    private bool    bSubMessageFlag;
    public  int    nPayType;
    public  float    fOriginalPrice;
    public  float    fSalePrice;
    public HorseRace_ItemPriceInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_ItemPriceInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nPayType);
        len += XDR.Translator.Serializer.GetFloatLength(fOriginalPrice);
        len += XDR.Translator.Serializer.GetFloatLength(fSalePrice);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nPayType);
        XDR.Translator.Serializer.SaveFloat(stream, fOriginalPrice);
        // The sale price follows the original price, and Load reads them in that same order. Since
        // both are floats, swapping them on only one side would go unnoticed.
        XDR.Translator.Serializer.SaveFloat(stream, fSalePrice);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_ItemPriceInfo.Load() - Invalid message identifier");
        }
        nPayType = XDR.Translator.Serializer.LoadInt(stream);
        fOriginalPrice = XDR.Translator.Serializer.LoadFloat(stream);
        fSalePrice = XDR.Translator.Serializer.LoadFloat(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// Holds a reward type with a base count and a bonus count, all ints. Having one more field than
/// HorseRace_ItemRewardInfo, it has a different layout on the wire even when the shared values
/// match.
/// </summary>
public  sealed class HorseRace_ItemPurchaseRewardInfo : XDR.IMessage
{
    public  const  int nMsgID = 72191082;
    private bool    bSubMessageFlag;
    public  int    nRewardType;
    public  int    nRewardCount;
    public  int    nRewardBonusCount;
    public HorseRace_ItemPurchaseRewardInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_ItemPurchaseRewardInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nRewardType);
        len += XDR.Translator.Serializer.GetIntLength(nRewardCount);
        // Three ints plus the optional identifier make up the whole size.
        len += XDR.Translator.Serializer.GetIntLength(nRewardBonusCount);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nRewardType);
        XDR.Translator.Serializer.SaveInt(stream, nRewardCount);
        XDR.Translator.Serializer.SaveInt(stream, nRewardBonusCount);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_ItemPurchaseRewardInfo.Load() - Invalid message identifier");
        }
        nRewardType = XDR.Translator.Serializer.LoadInt(stream);
        nRewardCount = XDR.Translator.Serializer.LoadInt(stream);
        // The bonus count is read last, matching its position in Save.
        nRewardBonusCount = XDR.Translator.Serializer.LoadInt(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
/// <summary>
/// The smallest reward record here: a reward type and a count, both ints.
/// </summary>
public  sealed class HorseRace_ItemRewardInfo : XDR.IMessage
{
    public  const  int nMsgID = 109968938;
    private bool    bSubMessageFlag;
    public  int    nRewardType;
    public  int    nRewardCount;
    public HorseRace_ItemRewardInfo()
    {
        bSubMessageFlag = false;
    }
    public  override int GetID()
    {
        return nMsgID;
    }
    public  override string GetName()
    {
        return "HorseRace_ItemRewardInfo";
    }
    public  override int GetLength()
    {
        int len = 0;
        // A standalone message is the identifier followed by two ints; as a sub-message, only the
        // two ints remain.
        if (!bSubMessageFlag) len += XDR.Translator.Serializer.GetIntLength(nMsgID);
        len += XDR.Translator.Serializer.GetIntLength(nRewardType);
        len += XDR.Translator.Serializer.GetIntLength(nRewardCount);
        return len;
    }
    public  override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        XDR.Translator.Serializer.SaveInt(stream, nRewardType);
        XDR.Translator.Serializer.SaveInt(stream, nRewardCount);
    }
    public  override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A HorseRace_ItemPurchaseRewardInfo stream fails this check because its identifier
            // differs, even though it begins with the same two int fields.
            if (MsgID != nMsgID) throw new XDR.XDRException("HorseRace_ItemRewardInfo.Load() - Invalid message identifier");
        }
        nRewardType = XDR.Translator.Serializer.LoadInt(stream);
        nRewardCount = XDR.Translator.Serializer.LoadInt(stream);
    }
    public  override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // As in every class here, this must match between writer and reader.
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
