/*
 * Defines six horse-race message types. Each one converts a fixed list of public fields into a
 * binary stream and back using the XDR Serializer helpers. Every type follows one pattern:
 * GetLength adds up the encoded size of each field, Save writes the fields, and Load reads them
 * back. All three methods use the same field order, and that order is the wire layout. Unless the
 * sub-message flag is set, each message starts with its integer identifier in network byte order,
 * and Load checks it before assigning any field. The writing side and the reading side must set
 * the flag the same way, or they will disagree about whether the identifier is present.
 */
using System.IO;
using System.Net;
using XDR.Translator;

namespace XDR
{
    /// <summary>
    /// Encodes three integers followed by four strings. GetLength, Save and Load list the integers
    /// first, and moving any field in only one of them shifts every value read after it.
    /// </summary>
    public sealed class HorseRace_UserAvatarInfo : XDR.IMessage
    {
        /// <summary>
        /// Written as the header when the flag is off, and compared against the header in Load.
        /// Load can only reject foreign data if no other message read from the same stream uses the
        /// same value.
        /// </summary>
        public const int nMsgID = 249588554;
        /// <summary>
        /// When true, the identifier header is skipped in GetLength, Save and Load alike. It starts
        /// false in the constructor and changes only through SetSubMessageFlag.
        /// </summary>
        private bool bSubMessageFlag;

        public int nAvatarType;
        public int nGender;
        public int nBasicAvatarGender;
        public string strBasicCode;
        public string strHairCode;
        public string strClothesCode;
        public string strSetCode;

        /// <summary>
        /// Only the flag is set here. The four strings start out null, so a fresh instance passes
        /// null to SaveString together with the string.Empty argument.
        /// </summary>
        public HorseRace_UserAvatarInfo()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_UserAvatarInfo";
        }
        /// <summary>
        /// Returns the size Save would produce. With the flag off, the result is
        /// GetIntLength(nMsgID) plus three GetIntLength terms plus four GetStringLength terms. With
        /// the flag on, the first term drops out. Each term is computed from the current value, so
        /// recompute the length after changing any field.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(nAvatarType);
            nLength += Serializer.GetIntLength(nGender);
            nLength += Serializer.GetIntLength(nBasicAvatarGender);
            nLength += Serializer.GetStringLength(strBasicCode, string.Empty);
            nLength += Serializer.GetStringLength(strHairCode, string.Empty);
            nLength += Serializer.GetStringLength(strClothesCode, string.Empty);
            nLength += Serializer.GetStringLength(strSetCode, string.Empty);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            // HostToNetworkOrder swaps the bytes on a little-endian host, and BinaryWriter writes
            // ints little-endian. Together they put the identifier on the stream most significant
            // byte first. Load undoes this with NetworkToHostOrder.
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            // The order here must match GetLength and Load exactly. The encoding carries no field
            // tags, so a reordered, added or removed field misaligns every value that follows.
            Serializer.SaveInt(stream, nAvatarType);
            Serializer.SaveInt(stream, nGender);
            Serializer.SaveInt(stream, nBasicAvatarGender);
            Serializer.SaveString(stream, strBasicCode, string.Empty);
            Serializer.SaveString(stream, strHairCode, string.Empty);
            Serializer.SaveString(stream, strClothesCode, string.Empty);
            Serializer.SaveString(stream, strSetCode, string.Empty);
        }
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // ReadInt32 consumes four bytes and throws EndOfStreamException if fewer remain.
                // On an identifier mismatch the exception is raised before any field is assigned,
                // so the object keeps its previous values, but the stream has already moved past
                // the header.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_UserAvatarInfo.Load() - Invalid message identifier");
                }
            }
            // Reads the fields in the same sequence Save writes them: three ints, then the four
            // strings.
            nAvatarType = Serializer.LoadInt(stream);
            nGender = Serializer.LoadInt(stream);
            nBasicAvatarGender = Serializer.LoadInt(stream);
            strBasicCode = Serializer.LoadString(stream, string.Empty);
            strHairCode = Serializer.LoadString(stream, string.Empty);
            strClothesCode = Serializer.LoadString(stream, string.Empty);
            strSetCode = Serializer.LoadString(stream, string.Empty);
        }
        /// <summary>
        /// Affects only the next GetLength, Save or Load calls, and only whether the identifier
        /// header is handled; the field layout stays the same. Set it before measuring or
        /// serializing so that the length and the written bytes agree.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes a flat record of 39 values: 26 ints, 8 longs, 3 strings, one sbyte and one bool. The
    /// field order in GetLength, Save and Load is the only thing that tells the reader where each
    /// value starts.
    /// </summary>
    public sealed class HorseRace_UserDetailInfo : XDR.IMessage
    {
        /// <summary>
        /// Checked by Load against the header read from the stream. A mismatch raises XDRException
        /// before any field is touched.
        /// </summary>
        public const int nMsgID = 214386266;
        private bool bSubMessageFlag;

        public int nServerID ;
        public long llUserNo ;
        public long llMemberNo ;
        public string strNickName ;
        public string strProfilePhoto ;
        public string strProfileThumbnail ;
        public int nClubK ;
        /// <summary>
        /// Despite its prefix, this field is a long, and it goes through the Long helpers in all
        /// three methods. Changing its type requires changing GetLength, Save and Load together.
        /// </summary>
        public long nClubKExp ;
        public int nRewardedClubK ;
        public int nLevel ;
        public long llExp ;
        /// <summary>
        /// A signed byte handled by the SByte helpers, so it can hold only values from -128 through
        /// 127.
        /// </summary>
        public sbyte nUserClass ;
        public int nWorld ;
        public int nCountryCode ;
        public long llMoney ;
        public long llHorseTicket ;
        public int nGem ;
        public int nCarrot ;
        public int nAnnouncementTicket ;
        public int nNormalSeed ;
        public int nOrganicSeed ;
        public int nRareSeed ;
        public int nLegendSeed ;
        public int nDozerCoin ;
        public int nFreeLuckyTicket ;
        public int nOEConsecutiveWinCnt ;
        public int nHLConsecutiveWinCnt ;
        /// <summary>
        /// The only boolean in the record. It is encoded with the Boolean helpers, between the two
        /// consecutive-win ints and the three rank ints.
        /// </summary>
        public bool bExistReserveBetting ;
        public int nRankWinRatio ;
        public int nRankBetType ;
        public int nRaceRank ;
        public long llRaceRankScore ;
        public int nRaceTopRank ;
        public int nMoneyTopRank ;
        public int nCarrotBoxTopRank ;
        public int nTotalRecvLikeCount ;
        /// <summary>
        /// Carried as one 64-bit value. The class gives its bits no meaning, so any interpretation
        /// belongs to the code that reads it.
        /// </summary>
        public long llTutorialStatusFlag ;
        public int nTotalVauntCount ;
        public int nTodayVauntCnt ;
        
       
        public HorseRace_UserDetailInfo()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_UserDetailInfo";
        }
        /// <summary>
        /// Adds 39 field terms, plus the header term when the flag is off. Each term comes from the
        /// value passed in, so the total has to be recomputed after fields change. A cached length
        /// can disagree with what Save writes.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(nServerID);
            nLength += Serializer.GetLongLength(llUserNo);
            nLength += Serializer.GetLongLength(llMemberNo);
            nLength += Serializer.GetStringLength(strNickName, string.Empty);
            nLength += Serializer.GetStringLength(strProfilePhoto, string.Empty);
            nLength += Serializer.GetStringLength(strProfileThumbnail, string.Empty);
            nLength += Serializer.GetIntLength(nClubK);
            nLength += Serializer.GetLongLength(nClubKExp);
            nLength += Serializer.GetIntLength(nRewardedClubK);
            nLength += Serializer.GetIntLength(nLevel);
            nLength += Serializer.GetLongLength(llExp);
            nLength += Serializer.GetSByteLength(nUserClass);
            nLength += Serializer.GetIntLength(nWorld);
            nLength += Serializer.GetIntLength(nCountryCode);
            nLength += Serializer.GetLongLength(llMoney);
            nLength += Serializer.GetLongLength(llHorseTicket);
            nLength += Serializer.GetIntLength(nGem);
            nLength += Serializer.GetIntLength(nCarrot);
            nLength += Serializer.GetIntLength(nAnnouncementTicket);
            nLength += Serializer.GetIntLength(nNormalSeed);
            nLength += Serializer.GetIntLength(nOrganicSeed);
            nLength += Serializer.GetIntLength(nRareSeed);
            nLength += Serializer.GetIntLength(nLegendSeed);
            nLength += Serializer.GetIntLength(nDozerCoin);
            nLength += Serializer.GetIntLength(nFreeLuckyTicket);
            nLength += Serializer.GetIntLength(nOEConsecutiveWinCnt);
            nLength += Serializer.GetIntLength(nHLConsecutiveWinCnt);
            nLength += Serializer.GetBooleanLength(bExistReserveBetting);
            nLength += Serializer.GetIntLength(nRankWinRatio);
            nLength += Serializer.GetIntLength(nRankBetType);
            nLength += Serializer.GetIntLength(nRaceRank);
            nLength += Serializer.GetLongLength(llRaceRankScore);
            nLength += Serializer.GetIntLength(nRaceTopRank);
            nLength += Serializer.GetIntLength(nMoneyTopRank);
            nLength += Serializer.GetIntLength(nCarrotBoxTopRank);
            nLength += Serializer.GetIntLength(nTotalRecvLikeCount);
            nLength += Serializer.GetLongLength(llTutorialStatusFlag);
            nLength += Serializer.GetIntLength(nTotalVauntCount);
            nLength += Serializer.GetIntLength(nTodayVauntCnt);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            // The header is written only when the flag is off, matching the condition in GetLength
            // and Load.
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            // The sequence follows the field declarations. GetLength and Load repeat it line for
            // line, and the sbyte and bool sit at fixed positions that the reader depends on.
            Serializer.SaveInt(stream, nServerID);
            Serializer.SaveLong(stream, llUserNo);
            Serializer.SaveLong(stream, llMemberNo);
            Serializer.SaveString(stream, strNickName, string.Empty);
            Serializer.SaveString(stream, strProfilePhoto, string.Empty);
            Serializer.SaveString(stream, strProfileThumbnail, string.Empty);
            Serializer.SaveInt(stream, nClubK);
            Serializer.SaveLong(stream, nClubKExp);
            Serializer.SaveInt(stream, nRewardedClubK);
            Serializer.SaveInt(stream, nLevel);
            Serializer.SaveLong(stream, llExp);
            Serializer.SaveSByte(stream, nUserClass);
            Serializer.SaveInt(stream, nWorld);
            Serializer.SaveInt(stream, nCountryCode);
            Serializer.SaveLong(stream, llMoney);
            Serializer.SaveLong(stream, llHorseTicket);
            Serializer.SaveInt(stream, nGem);
            Serializer.SaveInt(stream, nCarrot);
            Serializer.SaveInt(stream, nAnnouncementTicket);
            Serializer.SaveInt(stream, nNormalSeed);
            Serializer.SaveInt(stream, nOrganicSeed);
            Serializer.SaveInt(stream, nRareSeed);
            Serializer.SaveInt(stream, nLegendSeed);
            Serializer.SaveInt(stream, nDozerCoin);
            Serializer.SaveInt(stream, nFreeLuckyTicket);
            Serializer.SaveInt(stream, nOEConsecutiveWinCnt);
            Serializer.SaveInt(stream, nHLConsecutiveWinCnt);
            Serializer.SaveBoolean(stream, bExistReserveBetting);
            Serializer.SaveInt(stream, nRankWinRatio);
            Serializer.SaveInt(stream, nRankBetType);
            Serializer.SaveInt(stream, nRaceRank);
            Serializer.SaveLong(stream, llRaceRankScore);
            Serializer.SaveInt(stream, nRaceTopRank);
            Serializer.SaveInt(stream, nMoneyTopRank);
            Serializer.SaveInt(stream, nCarrotBoxTopRank);
            Serializer.SaveInt(stream, nTotalRecvLikeCount);
            Serializer.SaveLong(stream, llTutorialStatusFlag);
            Serializer.SaveInt(stream, nTotalVauntCount);
            Serializer.SaveInt(stream, nTodayVauntCnt);
} // end HorseRace_UserDetailInfo::Save
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // The identifier is read raw and converted to host order before the comparison,
                // reversing the conversion done in Save.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_UserDetailInfo.Load() - Invalid message identifier");
                }
            }
 // Each assignment matches one Save call in the same position. Reading a long where Save wrote an
 // int, or the reverse, would also misalign every later field.
 nServerID = Serializer.LoadInt(stream);
llUserNo = Serializer.LoadLong(stream);
llMemberNo = Serializer.LoadLong(stream);
strNickName = Serializer.LoadString(stream, string.Empty);
strProfilePhoto = Serializer.LoadString(stream, string.Empty);
strProfileThumbnail = Serializer.LoadString(stream, string.Empty);
nClubK = Serializer.LoadInt(stream);
nClubKExp = Serializer.LoadLong(stream);
nRewardedClubK = Serializer.LoadInt(stream);
nLevel = Serializer.LoadInt(stream);
llExp = Serializer.LoadLong(stream);
// Read with the SByte helper to match SaveSByte, keeping the layout in step with Save.
nUserClass = Serializer.LoadSByte(stream);
nWorld = Serializer.LoadInt(stream);
nCountryCode = Serializer.LoadInt(stream);
llMoney = Serializer.LoadLong(stream);
llHorseTicket = Serializer.LoadLong(stream);
nGem = Serializer.LoadInt(stream);
nCarrot = Serializer.LoadInt(stream);
nAnnouncementTicket = Serializer.LoadInt(stream);
nNormalSeed = Serializer.LoadInt(stream);
nOrganicSeed = Serializer.LoadInt(stream);
nRareSeed = Serializer.LoadInt(stream);
nLegendSeed = Serializer.LoadInt(stream);
nDozerCoin = Serializer.LoadInt(stream);
nFreeLuckyTicket = Serializer.LoadInt(stream);
nOEConsecutiveWinCnt = Serializer.LoadInt(stream);
nHLConsecutiveWinCnt = Serializer.LoadInt(stream);
// Read with the Boolean helper at the same place where Save writes it, between the consecutive-win
// counts and the rank fields.
bExistReserveBetting = Serializer.LoadBoolean(stream);
nRankWinRatio = Serializer.LoadInt(stream);
nRankBetType = Serializer.LoadInt(stream);
nRaceRank = Serializer.LoadInt(stream);
llRaceRankScore = Serializer.LoadLong(stream);
nRaceTopRank = Serializer.LoadInt(stream);
nMoneyTopRank = Serializer.LoadInt(stream);
nCarrotBoxTopRank = Serializer.LoadInt(stream);
nTotalRecvLikeCount = Serializer.LoadInt(stream);
llTutorialStatusFlag = Serializer.LoadLong(stream);
nTotalVauntCount = Serializer.LoadInt(stream);
nTodayVauntCnt = Serializer.LoadInt(stream);

        }
        /// <summary>
        /// Call this before Save or Load. Toggling it between writing and reading the same bytes
        /// makes the reader treat payload as the header, or the header as payload.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes a single long. With the flag set, the whole encoded form is just that value.
    /// </summary>
    public sealed class HorseRace_HorseKeepingData : XDR.IMessage
    {
        public const int nMsgID = 844970;
        private bool bSubMessageFlag;

        public long llRaceNo ;
        
        public HorseRace_HorseKeepingData()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_HorseKeepingData";
        }
        /// <summary>
        /// With the flag off, this is GetIntLength(nMsgID) + GetLongLength(llRaceNo). With the flag
        /// on, it is GetLongLength(llRaceNo) alone.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetLongLength(llRaceNo);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                // The header appears only when the flag is off, in network byte order as in the
                // other message types.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, llRaceNo);
} // end HorseRace_HorseKeepingData::Save
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // A wrong identifier throws XDRException before llRaceNo is assigned, so the field
                // keeps its previous value.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_HorseKeepingData.Load() - Invalid message identifier");
                }
            }
 llRaceNo = Serializer.LoadLong(stream);

        }
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes 17 values: 7 longs, 5 strings, 3 bools and 2 ints, in declaration order. The three
    /// methods must keep that order identical.
    /// </summary>
    public sealed class HorseRace_MemoInfo : XDR.IMessage
    {
        public const int nMsgID = 58166586;
        private bool bSubMessageFlag;

        public long llMemoNo ;
        public int nMemoType ;
        public long llMemoDataNo ;
        public long llMemoUserNo ;
        public long llMemoMemberNo ;
        public string strNickName ;
        public string strTitle ;
        /// <summary>
        /// Carried as a plain long with no conversion here, so the writer and the reader must agree
        /// on what the number measures.
        /// </summary>
        public long llMemoDate ;
        public bool bIsRead ;
        public bool bIsAccuse ;
        public string strMoneyCode ;
        public int nItemAssetType ;
        public bool bIsChargedType ;
        public long llItemAssetValue ;
        /// <summary>
        /// Treated the same as llMemoDate: an unconverted long whose meaning is left to the
        /// callers.
        /// </summary>
        public long llGetItemDate ;
        public string strReason ;
        public string strAdminID ;
        
        public HorseRace_MemoInfo()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_MemoInfo";
        }
        /// <summary>
        /// With the flag off, the total is the header term plus 17 field terms. The five string
        /// terms depend on the current text, so any string change alters the result.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetLongLength(llMemoNo);
            nLength += Serializer.GetIntLength(nMemoType);
            nLength += Serializer.GetLongLength(llMemoDataNo);
            nLength += Serializer.GetLongLength(llMemoUserNo);
            nLength += Serializer.GetLongLength(llMemoMemberNo);
            nLength += Serializer.GetStringLength(strNickName, string.Empty);
            nLength += Serializer.GetStringLength(strTitle, string.Empty);
            nLength += Serializer.GetLongLength(llMemoDate);
            nLength += Serializer.GetBooleanLength(bIsRead);
            nLength += Serializer.GetBooleanLength(bIsAccuse);
            nLength += Serializer.GetStringLength(strMoneyCode, string.Empty);
            nLength += Serializer.GetIntLength(nItemAssetType);
            nLength += Serializer.GetBooleanLength(bIsChargedType);
            nLength += Serializer.GetLongLength(llItemAssetValue);
            nLength += Serializer.GetLongLength(llGetItemDate);
            nLength += Serializer.GetStringLength(strReason, string.Empty);
            nLength += Serializer.GetStringLength(strAdminID, string.Empty);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, llMemoNo);
            Serializer.SaveInt(stream, nMemoType);
            Serializer.SaveLong(stream, llMemoDataNo);
            Serializer.SaveLong(stream, llMemoUserNo);
            Serializer.SaveLong(stream, llMemoMemberNo);
            Serializer.SaveString(stream, strNickName, string.Empty);
            Serializer.SaveString(stream, strTitle, string.Empty);
            Serializer.SaveLong(stream, llMemoDate);
            // These two booleans are written back to back, and Load reads them in the same order.
            // Swapping either pair of calls would silently exchange their values.
            Serializer.SaveBoolean(stream, bIsRead);
            Serializer.SaveBoolean(stream, bIsAccuse);
            Serializer.SaveString(stream, strMoneyCode, string.Empty);
            Serializer.SaveInt(stream, nItemAssetType);
            Serializer.SaveBoolean(stream, bIsChargedType);
            Serializer.SaveLong(stream, llItemAssetValue);
            Serializer.SaveLong(stream, llGetItemDate);
            Serializer.SaveString(stream, strReason, string.Empty);
            Serializer.SaveString(stream, strAdminID, string.Empty);
} // end HorseRace_MemoInfo::Save
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // The header is compared before any field is assigned, so a foreign message leaves
                // every memo field unchanged.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_MemoInfo.Load() - Invalid message identifier");
                }
            }
 // The reads mirror Save one for one. The three Boolean reads fall at the same positions as the
 // three SaveBoolean calls.
 llMemoNo = Serializer.LoadLong(stream);
nMemoType = Serializer.LoadInt(stream);
llMemoDataNo = Serializer.LoadLong(stream);
llMemoUserNo = Serializer.LoadLong(stream);
llMemoMemberNo = Serializer.LoadLong(stream);
strNickName = Serializer.LoadString(stream, string.Empty);
strTitle = Serializer.LoadString(stream, string.Empty);
llMemoDate = Serializer.LoadLong(stream);
bIsRead = Serializer.LoadBoolean(stream);
bIsAccuse = Serializer.LoadBoolean(stream);
strMoneyCode = Serializer.LoadString(stream, string.Empty);
nItemAssetType = Serializer.LoadInt(stream);
bIsChargedType = Serializer.LoadBoolean(stream);
llItemAssetValue = Serializer.LoadLong(stream);
llGetItemDate = Serializer.LoadLong(stream);
strReason = Serializer.LoadString(stream, string.Empty);
strAdminID = Serializer.LoadString(stream, string.Empty);

        }
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes three ints and nothing else. With the flag set, the encoded form is those three
    /// values alone.
    /// </summary>
    public sealed class HorseRace_RoomChannelInfo : XDR.IMessage
    {
        public const int nMsgID = 142646842;
        private bool bSubMessageFlag;

        public int nRoomChannelNo ;
        public int nRoomChannelRoomCount ;
        public int nRoomChannelUserCount ;
        
        public HorseRace_RoomChannelInfo()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_RoomChannelInfo";
        }
        /// <summary>
        /// For example, with the flag off the result is GetIntLength(nMsgID) plus GetIntLength for
        /// each of the three fields. Setting the flag removes only the first term.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(nRoomChannelNo);
            nLength += Serializer.GetIntLength(nRoomChannelRoomCount);
            nLength += Serializer.GetIntLength(nRoomChannelUserCount);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, nRoomChannelNo);
            Serializer.SaveInt(stream, nRoomChannelRoomCount);
            Serializer.SaveInt(stream, nRoomChannelUserCount);
} // end HorseRace_RoomChannelInfo::Save
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_RoomChannelInfo.Load() - Invalid message identifier");
                }
            }
 // Reads the three ints in the order Save writes them.
 nRoomChannelNo = Serializer.LoadInt(stream);
nRoomChannelRoomCount = Serializer.LoadInt(stream);
nRoomChannelUserCount = Serializer.LoadInt(stream);

        }
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes nine scalar fields followed by a fixed array of longs. The array is the last item on
    /// the wire.
    /// </summary>
    public sealed class HorseRace_RoomInfo : XDR.IMessage
    {
        public const int nMsgID = 62433978;
        private bool bSubMessageFlag;

        public int nRoomChannelNo ;
        public int nRoomNo ;
        public string strRoomTitle ;
        public int nRoomState ;
        public int nRoomHorseCount ;
        public int nRoomMaxUserCount ;
        public int nRoomUserCount ;
        public long llMasterUserNo ;
        public long llRaceNo ;
/// <summary>
/// A five-slot array created with the instance. GetLength, Save and Load each pass the array object
/// itself to an array overload of the Serializer.
/// </summary>
public long[] llUserRoomPos = new long[5] ;
        
        public HorseRace_RoomInfo()
        { 
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_RoomInfo";
        }
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(nRoomChannelNo);
            nLength += Serializer.GetIntLength(nRoomNo);
            // The only string in this message, so it is the only scalar term whose size can depend
            // on text content.
            nLength += Serializer.GetStringLength(strRoomTitle, string.Empty);
            nLength += Serializer.GetIntLength(nRoomState);
            nLength += Serializer.GetIntLength(nRoomHorseCount);
            nLength += Serializer.GetIntLength(nRoomMaxUserCount);
            nLength += Serializer.GetIntLength(nRoomUserCount);
            nLength += Serializer.GetLongLength(llMasterUserNo);
            nLength += Serializer.GetLongLength(llRaceNo);
            // The whole array is handed to one array overload instead of being summed element by
            // element here.
            nLength += Serializer.GetLongLength(llUserRoomPos);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, nRoomChannelNo);
            Serializer.SaveInt(stream, nRoomNo);
            Serializer.SaveString(stream, strRoomTitle, string.Empty);
            Serializer.SaveInt(stream, nRoomState);
            Serializer.SaveInt(stream, nRoomHorseCount);
            Serializer.SaveInt(stream, nRoomMaxUserCount);
            Serializer.SaveInt(stream, nRoomUserCount);
            Serializer.SaveLong(stream, llMasterUserNo);
            Serializer.SaveLong(stream, llRaceNo);
            // The array goes out last, after the two long scalars, in the same position GetLength
            // measures it.
            Serializer.SaveLong(stream, llUserRoomPos);
} // end HorseRace_RoomInfo::Save
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_RoomInfo.Load() - Invalid message identifier");
                }
            }
 // Scalar fields are read in Save's order before the array.
 nRoomChannelNo = Serializer.LoadInt(stream);
nRoomNo = Serializer.LoadInt(stream);
strRoomTitle = Serializer.LoadString(stream, string.Empty);
nRoomState = Serializer.LoadInt(stream);
nRoomHorseCount = Serializer.LoadInt(stream);
nRoomMaxUserCount = Serializer.LoadInt(stream);
nRoomUserCount = Serializer.LoadInt(stream);
llMasterUserNo = Serializer.LoadLong(stream);
llRaceNo = Serializer.LoadLong(stream);
// The result of this call is not assigned, so llUserRoomPos still refers to the same array object
// after Load. Any other reference to that array sees whatever the call does to its elements.
Serializer.LoadLong(stream, llUserRoomPos);

        }
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }

    /// <summary>
    /// Encodes an int followed by one string.
    /// </summary>
    public sealed class HorseRace_Notice : XDR.IMessage
    {
        public const int nMsgID = 52029290;
        private bool bSubMessageFlag;

        public int nOrder;
        public string strContent;

        public HorseRace_Notice()
        {
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }
        public override string GetName()
        {
            return "HorseRace_Notice";
        }
        /// <summary>
        /// With the flag off, the result is the header term + GetIntLength(nOrder) +
        /// GetStringLength(strContent). Only the string term changes with content.
        /// </summary>
        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(nOrder);
            nLength += Serializer.GetStringLength(strContent, string.Empty);
            return nLength;
        }
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            // The int is written before the string. Load relies on this order, since nothing in
            // the stream marks where the string begins.
            Serializer.SaveInt(stream, nOrder);
            Serializer.SaveString(stream, strContent, string.Empty);
        }
        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // The identifier is compared after conversion to host order. A mismatch throws
                // before nOrder or strContent change.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID)
                {
                    throw new XDR.XDRException("HorseRace_Notice.Load() - Invalid message identifier");
                }
            }
            // Reads the int first and then the string, mirroring Save.
            nOrder = Serializer.LoadInt(stream);
            strContent = Serializer.LoadString(stream, string.Empty);
        }
        /// <summary>
        /// The same flag rule as the other message types applies here: both ends must agree on it
        /// before Save and Load.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
}
