/*
 * Defines fixed-layout binary messages, each implementing XDR.IMessage through the same three
 * cooperating methods. GetLength adds up the byte sizes of exactly the fields that Save writes,
 * and Load reads those fields back in the same order. Unless the sub-message flag is set, each
 * message starts with its 4-byte identifier in network byte order, and Load checks it before
 * touching any field. Scalars and strings go through the shared Serializer helpers, while list
 * counts are written directly as big-endian 32-bit integers followed by their elements. Nothing in
 * the stream marks where a field starts or ends, so the field order in all three methods is the
 * wire format and must be changed in all three at once.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;





//================================================================================
//HorseRace_MarketItemInfo
//================================================================================
public sealed class HorseRace_MarketItemInfo : XDR.IMessage
{
	/// <summary>
	/// Identifier written as the first four bytes when this message is sent on its own. Whatever
	/// writes and reads this message must use the same value, or Load throws XDRException.
	/// </summary>
	public const int nMsgID = 160272826;
	
	/// <summary>
	/// When true, the identifier header is left out: it is not counted, written or expected.
	/// GetLength, Save and Load all branch on this flag, so it must keep the same value across the
	/// length, save and load of one instance.
	/// </summary>
	private bool bSubMessageFlag;
	// Message members.
			  public string strItemId;
			  public string strProductCode;
			  public int nMarketType;
			  public int nItemCategory;
			  public int nDisplayOrder;
			  public bool bCanGivePresent;
			  /// <summary>
			  /// Nested price entries, written as a 4-byte count followed by each entry through
			  /// Serializer.SaveMessage. Must not be null, because GetLength and Save iterate it
			  /// directly and Load refills it in place rather than replacing it.
			  /// </summary>
			  public System.Collections.Generic.List< HorseRace_ItemPriceInfo > vecPriceInfo = new System.Collections.Generic.List< HorseRace_ItemPriceInfo >();
			  public int nItemBonusRate;
			  /// <summary>
			  /// Second nested list, encoded like vecPriceInfo but placed after nItemBonusRate. A
			  /// reader must therefore consume the whole price list and the bonus rate before it
			  /// can reach these entries.
			  /// </summary>
			  public System.Collections.Generic.List< HorseRace_ItemPurchaseRewardInfo > vecRewardInfo = new System.Collections.Generic.List< HorseRace_ItemPurchaseRewardInfo >();
					
	// Constructor
	public HorseRace_MarketItemInfo()
	{
		// A new instance starts as a standalone message, so it writes and expects its identifier
		// until SetSubMessageFlag(true) is called.
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_MarketItemInfo";
	}
	
	/// <summary>
	/// Returns the exact number of bytes Save will emit for the current field values, so each term
	/// here must match one write in Save. For example, with two price entries, the price part adds
	/// 4 for the count plus the two GetMessageLength results.
	/// </summary>
	public override int GetLength()
	{
		int iSize = 0;
		
		// Header bytes are counted only for a standalone message, matching the same branch in
		// Save.
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetStringLength(strItemId, "");
 		iSize += Serializer.GetStringLength(strProductCode, "");
 		iSize += Serializer.GetIntLength(nMarketType);
 		iSize += Serializer.GetIntLength(nItemCategory);
 		iSize += Serializer.GetIntLength(nDisplayOrder);
 		iSize += Serializer.GetBooleanLength(bCanGivePresent);
 		// Fixed at 4 because Save writes the list count with BinaryWriter.Write(int), which always
 		// emits four bytes, rather than through Serializer.
 		iSize += 4;
 		foreach (IMessage messageInstance in vecPriceInfo)
 			iSize += Serializer.GetMessageLength(messageInstance);
 		iSize += Serializer.GetIntLength(nItemBonusRate);
 		iSize += 4;
 		foreach (IMessage messageInstance in vecRewardInfo)
 			iSize += Serializer.GetMessageLength(messageInstance);
 		return iSize;
	}


	/// <summary>
	/// Writes fields strictly in the order Load reads them. Nothing here flushes the writer, so the
	/// caller owns the writer and its flushing.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveString(stream, strItemId, "");
 		Serializer.SaveString(stream, strProductCode, "");
 		Serializer.SaveInt(stream, nMarketType);
 		Serializer.SaveInt(stream, nItemCategory);
 		Serializer.SaveInt(stream, nDisplayOrder);
 		Serializer.SaveBoolean(stream, bCanGivePresent);
		// On a little-endian host, HostToNetworkOrder puts the count in big-endian order, so a
		// count of 3 goes out as the bytes 00 00 00 03. Load undoes this with NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(vecPriceInfo.Count));
 		foreach (IMessage messageInstance in vecPriceInfo)
 			Serializer.SaveMessage(stream, messageInstance);
 		Serializer.SaveInt(stream, nItemBonusRate);
		stream.Write(IPAddress.HostToNetworkOrder(vecRewardInfo.Count));
 		foreach (IMessage messageInstance in vecRewardInfo)
 			Serializer.SaveMessage(stream, messageInstance);
	}
	
	/// <summary>
	/// Overwrites every field from the stream in Save's order. If a read throws partway, fields
	/// assigned before it keep their new values and later ones keep their old values, so a failed
	/// load leaves the instance mixed.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            // This consumes four bytes even when the check then fails, so after the exception the
            // stream is no longer at the start of the message.
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_MarketItemInfo.Load() - Invalid message identifier") );
		}
		
 		strItemId = Serializer.LoadString(stream, "");
 		strProductCode = Serializer.LoadString(stream, "");
 		nMarketType = Serializer.LoadInt(stream);
 		nItemCategory = Serializer.LoadInt(stream);
 		nDisplayOrder = Serializer.LoadInt(stream);
 		bCanGivePresent = Serializer.LoadBoolean(stream);
 		// Clearing first makes a reused instance hold only the entries just read, instead of
 		// appending them to entries from an earlier load or set by the caller.
 		vecPriceInfo.Clear();
 		int iVecPriceInfoArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero, or a negative count from a malformed stream, makes this loop run no
		// times and leaves the list empty. A large count is trusted and drives that many nested
		// loads.
		for(int i=0; i < iVecPriceInfoArraySize; i++)
		{
			// Each entry gets its own new instance, which is passed to LoadMessage at the current
			// stream position, so list elements never share one object.
			HorseRace_ItemPriceInfo instance = new HorseRace_ItemPriceInfo();
			Serializer.LoadMessage(stream, instance);
			vecPriceInfo.Add(instance);
		}
 		nItemBonusRate = Serializer.LoadInt(stream);
 		vecRewardInfo.Clear();
 		int iVecRewardInfoArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i=0; i < iVecRewardInfoArraySize; i++)
		{
			HorseRace_ItemPurchaseRewardInfo instance = new HorseRace_ItemPurchaseRewardInfo();
			Serializer.LoadMessage(stream, instance);
			vecRewardInfo.Add(instance);
		}
	}

	/// <summary>
	/// Must be set before GetLength, Save or Load is called, because each of them decides on entry
	/// whether the identifier is part of the layout.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_MarketItemInfo





//================================================================================
//HorseRace_PackagePopupInfo
//================================================================================
public sealed class HorseRace_PackagePopupInfo : XDR.IMessage
{
	/// <summary>
	/// Standalone identifier for this popup record. Load throws XDRException when the leading
	/// integer read from the stream does not equal it.
	/// </summary>
	public const int nMsgID = 261524282;
	
	private bool bSubMessageFlag;
	// Message members.
			  public int nPopupId;
			  public int nPopupType;
			  public int nPopupOrder;
			  public long tStartTm;
			  public long tEndTm;
					
	// Constructor
	public HorseRace_PackagePopupInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_PackagePopupInfo";
	}
	
	/// <summary>
	/// There are five fixed-type fields and no lists, so apart from the optional header, the size
	/// depends only on what Serializer reports for the three ints and two longs.
	/// </summary>
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetIntLength(nPopupId);
 		iSize += Serializer.GetIntLength(nPopupType);
 		iSize += Serializer.GetIntLength(nPopupOrder);
 		iSize += Serializer.GetLongLength(tStartTm);
 		iSize += Serializer.GetLongLength(tEndTm);
 		return iSize;
	}


	/// <summary>
	/// The two long fields follow the three ints. Swapping their order here without changing Load
	/// would shift every value read after them.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveInt(stream, nPopupId);
 		Serializer.SaveInt(stream, nPopupType);
 		Serializer.SaveInt(stream, nPopupOrder);
 		Serializer.SaveLong(stream, tStartTm);
 		Serializer.SaveLong(stream, tEndTm);
	}
	
	/// <summary>
	/// The values are stored exactly as read; tStartTm and tEndTm receive whatever longs the stream
	/// holds, with no comparison between them.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_PackagePopupInfo.Load() - Invalid message identifier") );
		}
		
 		nPopupId = Serializer.LoadInt(stream);
 		nPopupType = Serializer.LoadInt(stream);
 		nPopupOrder = Serializer.LoadInt(stream);
 		tStartTm = Serializer.LoadLong(stream);
 		tEndTm = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_PackagePopupInfo





//================================================================================
//HorseRace_PopupInfo
//================================================================================
public sealed class HorseRace_PopupInfo : XDR.IMessage
{
	/// <summary>
	/// Identifier for the full popup record. Its first five fields have the same types and order as
	/// HorseRace_PackagePopupInfo, but the two identifiers differ, so a standalone stream of one
	/// type cannot be loaded as the other.
	/// </summary>
	public const int nMsgID = 59138042;
	
	private bool bSubMessageFlag;
	// Message members.
			  public int nPopupId;
			  public int nPopupType;
			  public int nPopupOrder;
			  public long tStartTm;
			  public long tEndTm;
			  public bool bIsShow;
			  public string strImageUrl;
			  public string strLinkUrl;
					
	// Constructor
	public HorseRace_PopupInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_PopupInfo";
	}
	
	/// <summary>
	/// After the shared popup fields, the size adds one boolean and two strings. The strings pass
	/// the same second argument here, in Save and in Load, which keeps the three methods
	/// consistent.
	/// </summary>
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetIntLength(nPopupId);
 		iSize += Serializer.GetIntLength(nPopupType);
 		iSize += Serializer.GetIntLength(nPopupOrder);
 		iSize += Serializer.GetLongLength(tStartTm);
 		iSize += Serializer.GetLongLength(tEndTm);
 		iSize += Serializer.GetBooleanLength(bIsShow);
 		iSize += Serializer.GetStringLength(strImageUrl, "");
 		iSize += Serializer.GetStringLength(strLinkUrl, "");
 		return iSize;
	}


	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveInt(stream, nPopupId);
 		Serializer.SaveInt(stream, nPopupType);
 		Serializer.SaveInt(stream, nPopupOrder);
 		Serializer.SaveLong(stream, tStartTm);
 		Serializer.SaveLong(stream, tEndTm);
 		Serializer.SaveBoolean(stream, bIsShow);
 		Serializer.SaveString(stream, strImageUrl, "");
 		Serializer.SaveString(stream, strLinkUrl, "");
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		
		// With the flag false, a stream holding a HorseRace_PackagePopupInfo fails at this check,
		// before any field of this instance is changed.
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_PopupInfo.Load() - Invalid message identifier") );
		}
		
 		nPopupId = Serializer.LoadInt(stream);
 		nPopupType = Serializer.LoadInt(stream);
 		nPopupOrder = Serializer.LoadInt(stream);
 		tStartTm = Serializer.LoadLong(stream);
 		tEndTm = Serializer.LoadLong(stream);
 		bIsShow = Serializer.LoadBoolean(stream);
 		strImageUrl = Serializer.LoadString(stream, "");
 		strLinkUrl = Serializer.LoadString(stream, "");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_PopupInfo





//================================================================================
//HorseRace_InvitedFriend
//================================================================================
public sealed class HorseRace_InvitedFriend : XDR.IMessage
{
	/// <summary>
	/// Identifier for a three-field invitation record that carries a string, an int and a long, in
	/// that order.
	/// </summary>
	public const int nMsgID = 144884298;
	
	private bool bSubMessageFlag;
	// Message members.
			  public string strFriendId;
			  public int nIDP;
			  public long tmInvitationDate;
					
	// Constructor
	public HorseRace_InvitedFriend()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_InvitedFriend";
	}
	
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetStringLength(strFriendId, "");
 		iSize += Serializer.GetIntLength(nIDP);
 		iSize += Serializer.GetLongLength(tmInvitationDate);
 		return iSize;
	}


	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveString(stream, strFriendId, "");
 		Serializer.SaveInt(stream, nIDP);
 		Serializer.SaveLong(stream, tmInvitationDate);
	}
	
	/// <summary>
	/// Matches Save exactly: the string first, then nIDP, then tmInvitationDate. The long is read
	/// with Serializer.LoadLong just as Save wrote it with SaveLong, so both sides use the same
	/// width.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_InvitedFriend.Load() - Invalid message identifier") );
		}
		
 		strFriendId = Serializer.LoadString(stream, "");
 		nIDP = Serializer.LoadInt(stream);
 		tmInvitationDate = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_InvitedFriend





//================================================================================
//HorseRace_MasterVerifyInfo
//================================================================================
public sealed class HorseRace_MasterVerifyInfo : XDR.IMessage
{
	/// <summary>
	/// Identifier for a two-field record that pairs a name string with an integer version.
	/// </summary>
	public const int nMsgID = 244548666;
	
	private bool bSubMessageFlag;
	// Message members.
			  public string strMastName;
			  public int nVersion;
					
	// Constructor
	public HorseRace_MasterVerifyInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_MasterVerifyInfo";
	}
	
	/// <summary>
	/// With the header on, the size is the identifier's length plus the string's serialized length
	/// plus one int. Only the string term changes with the content.
	/// </summary>
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetStringLength(strMastName, "");
 		iSize += Serializer.GetIntLength(nVersion);
 		return iSize;
	}


	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveString(stream, strMastName, "");
 		Serializer.SaveInt(stream, nVersion);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_MasterVerifyInfo.Load() - Invalid message identifier") );
		}
		
 		strMastName = Serializer.LoadString(stream, "");
 		nVersion = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_MasterVerifyInfo





//================================================================================
//HorseRace_CollectionItem
//================================================================================
public sealed class HorseRace_CollectionItem : XDR.IMessage
{
	/// <summary>
	/// Identifier for the largest flat record here: fourteen fields, made up of twelve ints, one
	/// string and one boolean.
	/// </summary>
	public const int nMsgID = 224857530;
	
	private bool bSubMessageFlag;
	// Message members.
			  public int nHorseNo;
			  public string strHorseName;
			  public int nChapterNo;
			  public int nIndexInChapter;
			  /// <summary>
			  /// The boolean sits between the index ints and the cost ints. A new field must be
			  /// inserted at the same position in GetLength, Save and Load, because the reader has
			  /// no tags to skip or reorder by.
			  /// </summary>
			  public bool bUltimate;
			  public int nOpenCarrot;
			  public int nOpenGem;
			  public int nEvolutionCarrot;
			  public int nEvolutionGem;
			  public int nUltimateCarrot;
			  public int nUltimateGem;
			  public int nOpenMission;
			  public int nEvolutionMission;
			  public int nUltimateMission;
					
	// Constructor
	public HorseRace_CollectionItem()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_CollectionItem";
	}
	
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetIntLength(nHorseNo);
 		iSize += Serializer.GetStringLength(strHorseName, "");
 		iSize += Serializer.GetIntLength(nChapterNo);
 		iSize += Serializer.GetIntLength(nIndexInChapter);
 		iSize += Serializer.GetBooleanLength(bUltimate);
 		iSize += Serializer.GetIntLength(nOpenCarrot);
 		iSize += Serializer.GetIntLength(nOpenGem);
 		iSize += Serializer.GetIntLength(nEvolutionCarrot);
 		iSize += Serializer.GetIntLength(nEvolutionGem);
 		iSize += Serializer.GetIntLength(nUltimateCarrot);
 		iSize += Serializer.GetIntLength(nUltimateGem);
 		iSize += Serializer.GetIntLength(nOpenMission);
 		iSize += Serializer.GetIntLength(nEvolutionMission);
 		iSize += Serializer.GetIntLength(nUltimateMission);
 		return iSize;
	}


	/// <summary>
	/// Nine ints of the same type follow bUltimate, so a reordering mistake among them would not
	/// fail at load time; the values would quietly land in the wrong fields.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveInt(stream, nHorseNo);
 		Serializer.SaveString(stream, strHorseName, "");
 		Serializer.SaveInt(stream, nChapterNo);
 		Serializer.SaveInt(stream, nIndexInChapter);
 		Serializer.SaveBoolean(stream, bUltimate);
 		Serializer.SaveInt(stream, nOpenCarrot);
 		Serializer.SaveInt(stream, nOpenGem);
 		Serializer.SaveInt(stream, nEvolutionCarrot);
 		Serializer.SaveInt(stream, nEvolutionGem);
 		Serializer.SaveInt(stream, nUltimateCarrot);
 		Serializer.SaveInt(stream, nUltimateGem);
 		Serializer.SaveInt(stream, nOpenMission);
 		Serializer.SaveInt(stream, nEvolutionMission);
 		Serializer.SaveInt(stream, nUltimateMission);
	}
	
	/// <summary>
	/// Reads the fourteen fields in Save's order. On an identifier mismatch the exception is raised
	/// before any of them is assigned.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_CollectionItem.Load() - Invalid message identifier") );
		}
		
 		nHorseNo = Serializer.LoadInt(stream);
 		strHorseName = Serializer.LoadString(stream, "");
 		nChapterNo = Serializer.LoadInt(stream);
 		nIndexInChapter = Serializer.LoadInt(stream);
 		bUltimate = Serializer.LoadBoolean(stream);
 		nOpenCarrot = Serializer.LoadInt(stream);
 		nOpenGem = Serializer.LoadInt(stream);
 		nEvolutionCarrot = Serializer.LoadInt(stream);
 		nEvolutionGem = Serializer.LoadInt(stream);
 		nUltimateCarrot = Serializer.LoadInt(stream);
 		nUltimateGem = Serializer.LoadInt(stream);
 		nOpenMission = Serializer.LoadInt(stream);
 		nEvolutionMission = Serializer.LoadInt(stream);
 		nUltimateMission = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_CollectionItem





//================================================================================
//HorseRace_BannerInfo
//================================================================================
public sealed class HorseRace_BannerInfo : XDR.IMessage
{
	/// <summary>
	/// Identifier for a banner record that combines strings, an int list and two shorts.
	/// </summary>
	public const int nMsgID = 245734954;
	
	private bool bSubMessageFlag;
	// Message members.
			  public string strFileName;
			  public string strTargetURL;
			  public int nVersion;
			  /// <summary>
			  /// A plain int list, unlike the message lists above: its elements go through
			  /// Serializer.SaveInt and LoadInt instead of nested message calls. Must not be null
			  /// for GetLength and Save.
			  /// </summary>
			  public System.Collections.Generic.List< int > vecWhere = new System.Collections.Generic.List< int >();
			  public short nType;
			  public short nLanguageCode;
					
	// Constructor
	public HorseRace_BannerInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_BannerInfo";
	}
	
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetStringLength(strFileName, "");
 		iSize += Serializer.GetStringLength(strTargetURL, "");
 		iSize += Serializer.GetIntLength(nVersion);
 		// Count prefix. For a three-element list, the list portion is 4 plus three GetIntLength
 		// results.
 		iSize += 4;
 		foreach (int elementValue in vecWhere)
	 		iSize += Serializer.GetIntLength(elementValue);
 		iSize += Serializer.GetShortLength(nType);
 		iSize += Serializer.GetShortLength(nLanguageCode);
 		return iSize;
	}


	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveString(stream, strFileName, "");
 		Serializer.SaveString(stream, strTargetURL, "");
 		Serializer.SaveInt(stream, nVersion);
		// Only the count bypasses Serializer. Its byte order is handled here directly so that Load
		// can read it with ReadInt32 and NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(vecWhere.Count));
 		foreach (int elementValue in vecWhere)
	 		Serializer.SaveInt(stream, elementValue);
 		Serializer.SaveShort(stream, nType);
 		Serializer.SaveShort(stream, nLanguageCode);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("HorseRace_BannerInfo.Load() - Invalid message identifier") );
		}
		
 		strFileName = Serializer.LoadString(stream, "");
 		strTargetURL = Serializer.LoadString(stream, "");
 		nVersion = Serializer.LoadInt(stream);
 		// Replaces the list's contents rather than adding to them, and a zero or negative count
 		// leaves the list empty.
 		vecWhere.Clear();
 		int iVecWhereArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i=0; i < iVecWhereArraySize; i++)
		{
			int iValue = Serializer.LoadInt(stream);
			vecWhere.Add(iValue);
		}
 		// Both of these fields are short here, so they must go through LoadShort to match
 		// SaveShort and GetShortLength. nLanguageCode in the request message below is an int and
 		// uses the int helpers instead.
 		nType = Serializer.LoadShort(stream);
 		nLanguageCode = Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class HorseRace_BannerInfo





//================================================================================
//Cmd_HorseRace_EnterRaceCourse_Req
//================================================================================
public sealed class Cmd_HorseRace_EnterRaceCourse_Req : XDR.IMessage
{
	/// <summary>
	/// Identifier for an eleven-field request: two longs, one int and eight strings.
	/// </summary>
	public const int nMsgID = 52580874;
	
	private bool bSubMessageFlag;
	// Message members.
			  public long llMemberNo;
			  public string strAuthTicket;
			  public string strOSName;
			  public string strAppVersion;
			  public string strDeviceName;
			  public string strStore;
			  public int nLanguageCode;
			  public long llLocalTime;
			  public string strDeviceLanguageCode;
			  public string strDeviceContryCode;
			  public string strDeviceID;
					
	// Constructor
	public Cmd_HorseRace_EnterRaceCourse_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_EnterRaceCourse_Req";
	}
	
	/// <summary>
	/// Eight of the eleven terms are strings, so this size changes with the text content. Recompute
	/// it after changing any string field rather than reusing an earlier result.
	/// </summary>
	public override int GetLength()
	{
		int iSize = 0;
		
		if(!bSubMessageFlag)
			iSize += Serializer.GetIntLength(nMsgID);
 		iSize += Serializer.GetLongLength(llMemberNo);
 		iSize += Serializer.GetStringLength(strAuthTicket, "");
 		iSize += Serializer.GetStringLength(strOSName, "");
 		iSize += Serializer.GetStringLength(strAppVersion, "");
 		iSize += Serializer.GetStringLength(strDeviceName, "");
 		iSize += Serializer.GetStringLength(strStore, "");
 		iSize += Serializer.GetIntLength(nLanguageCode);
 		iSize += Serializer.GetLongLength(llLocalTime);
 		iSize += Serializer.GetStringLength(strDeviceLanguageCode, "");
 		iSize += Serializer.GetStringLength(strDeviceContryCode, "");
 		iSize += Serializer.GetStringLength(strDeviceID, "");
 		return iSize;
	}


	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
 		Serializer.SaveLong(stream, llMemberNo);
 		Serializer.SaveString(stream, strAuthTicket, "");
 		Serializer.SaveString(stream, strOSName, "");
 		Serializer.SaveString(stream, strAppVersion, "");
 		Serializer.SaveString(stream, strDeviceName, "");
 		Serializer.SaveString(stream, strStore, "");
 		Serializer.SaveInt(stream, nLanguageCode);
 		Serializer.SaveLong(stream, llLocalTime);
 		Serializer.SaveString(stream, strDeviceLanguageCode, "");
 		Serializer.SaveString(stream, strDeviceContryCode, "");
 		Serializer.SaveString(stream, strDeviceID, "");
	}
	
	/// <summary>
	/// Reads the two longs, the int and the eight strings in Save's order. llLocalTime sits between
	/// nLanguageCode and the remaining three strings, so it must keep that position in all three
	/// methods.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		
		if(!bSubMessageFlag) {
            int iMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iMessageID != nMsgID)
                throw( new XDRException("Cmd_HorseRace_EnterRaceCourse_Req.Load() - Invalid message identifier") );
		}
		
 		llMemberNo = Serializer.LoadLong(stream);
 		strAuthTicket = Serializer.LoadString(stream, "");
 		strOSName = Serializer.LoadString(stream, "");
 		strAppVersion = Serializer.LoadString(stream, "");
 		strDeviceName = Serializer.LoadString(stream, "");
 		strStore = Serializer.LoadString(stream, "");
 		nLanguageCode = Serializer.LoadInt(stream);
 		llLocalTime = Serializer.LoadLong(stream);
 		strDeviceLanguageCode = Serializer.LoadString(stream, "");
 		strDeviceContryCode = Serializer.LoadString(stream, "");
 		strDeviceID = Serializer.LoadString(stream, "");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}//end of class Cmd_HorseRace_EnterRaceCourse_Req
