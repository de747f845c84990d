/*
 * Defines request, answer and notification messages that write themselves to a binary stream and
 * read themselves back in network byte order. Each one writes its 4-byte message ID first unless
 * it is flagged as a sub-message, and then its fields in a fixed order. Each list is preceded by a
 * raw 4-byte element count. GetLength adds up the same pieces that Save writes, and Load reads
 * them back in the same order, so a field reordered in one of the three methods must be reordered
 * in the other two. StrList carries a single list of strings, and several messages nest it as list
 * elements through Serializer.SaveMessage, LoadMessage and GetMessageLength.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;
using DRADAVIO.Client;


#region UserDefinedDefinitions

#endregion

// MessageDefinition :: CDS_ReqChannelList
internal sealed class CDS_ReqChannelList : IMessage
{
	/// <summary>
	/// Written first on the wire and compared in Load, so it has to match exactly on both ends and
	/// differ from every other message ID in this file.
	/// </summary>
	public const int nMsgID = 204180842;

	/// <summary>
	/// When true, this message is embedded in another, and its ID is not counted, written or read.
	/// The constructor starts it as false.
	/// </summary>
	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	/// <summary>
	/// Every string in this message is sized, saved and loaded with the explicit "utf-8" argument.
	/// </summary>
	public string table;
	public string keyType;
	/// <summary>
	/// Both lists are created at construction, so Save and GetLength can enumerate them even before
	/// any Load.
	/// </summary>
	public List<string> keyData = new List<string>();
	public List<string> columns = new List<string>();
	public string order;

	// Constructor
	public CDS_ReqChannelList()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_ReqChannelList";
	}

	/// <summary>
	/// Returns the byte size that Save will produce by adding the sizes of the same fields in the
	/// same order. When bSubMessageFlag is set, the message ID term is left out, just as Save
	/// leaves out the ID.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			// Counts the ID only when Save will write it, which keeps the total in step with the
			// flag.
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetStringLength(this.table, "utf-8");
		length += Serializer.GetStringLength(this.keyType, "utf-8");

		// The count prefix is written by BinaryWriter.Write(int), which always takes four bytes,
		// so it is added as a constant. An empty keyData list still costs these 4 bytes.
		length += 4;
		// Each element is sized with the same encoding argument that Save uses for it, so the
		// per-string sizes agree.
		foreach (string _keyData in this.keyData)
		{
			length += Serializer.GetStringLength(_keyData, "utf-8");
		}

		length += 4;
		foreach (string _columns in this.columns)
		{
			length += Serializer.GetStringLength(_columns, "utf-8");
		}

		length += Serializer.GetStringLength(this.order, "utf-8");

		return(length);
	}

	/// <summary>
	/// Field order here defines the wire layout: ID, contextid, table, keyType, keyData count and
	/// items, columns count and items, then order.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder makes the ID big-endian whatever the host's byte order is, and
			// Load undoes this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveString(stream, this.table, "utf-8");
		Serializer.SaveString(stream, this.keyType, "utf-8");

		// The count is written before the elements so Load knows how many strings to read. It goes
		// out as a raw int rather than through SaveInt, which is why GetLength charges a flat 4
		// for it.
		stream.Write(IPAddress.HostToNetworkOrder(this.keyData.Count));
		foreach (string _keyData in this.keyData)
		{
			Serializer.SaveString(stream, _keyData, "utf-8");
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.columns.Count));
		foreach (string _columns in this.columns)
		{
			Serializer.SaveString(stream, _columns, "utf-8");
		}

		Serializer.SaveString(stream, this.order, "utf-8");
	}

	/// <summary>
	/// Reads fields back in Save's order and throws XDRException before touching any field if the
	/// leading ID belongs to another message type.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Consumes four bytes. A stream that ends early makes BinaryReader throw
			// EndOfStreamException.
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_ReqChannelList.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		// In this message every loaded string passes through MakeStringNonNull. StrList,
		// CDS_ReqInsert, CDS_ReqDelete and CDS_ReqSelect store LoadString's result directly
		// instead.
		this.table = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));
		this.keyType = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));

		// Clearing first means a reused instance ends up with only the loaded entries rather than
		// appending them to earlier ones.
		this.keyData.Clear();
		int _sizeOf_this_keyData = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// With a count of zero, or a negative count, the loop does not run and the list stays
		// empty.
		for(int n = 0; n < _sizeOf_this_keyData; n++)
		{
			string _keyData = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));
			this.keyData.Add(_keyData);

		}

		this.columns.Clear();
		int _sizeOf_this_columns = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_columns; n++)
		{
			string _columns = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));
			this.columns.Add(_columns);

		}

		this.order = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));
	}

	/// <summary>
	/// Must be set before GetLength, Save and Load, and the same way on both ends. If the writer
	/// includes the 4-byte ID and the reader expects none, every following field is read four bytes
	/// off.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_ResChannelList
internal sealed class CDS_ResChannelList : IMessage
{
	/// <summary>
	/// Written first and checked in Load, like the other message IDs in this file.
	/// </summary>
	public const int nMsgID = 43526346;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	/// <summary>
	/// An int carried after contextid. Nothing in this class reads or sets it beyond serialization.
	/// </summary>
	public int error;
	public string table;
	public List<string> columns = new List<string>();
	/// <summary>
	/// Each element is a whole StrList, so this is a list of string lists.
	/// </summary>
	public List<StrList> chnDataList = new List<StrList>();

	// Constructor
	public CDS_ResChannelList()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_ResChannelList";
	}

	/// <summary>
	/// Mirrors Save: ID, two ints, table, then the columns block and the chnDataList block, each
	/// with a 4-byte count.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetIntLength(this.error);
		length += Serializer.GetStringLength(this.table, "utf-8");

		length += 4;
		foreach (string _columns in this.columns)
		{
			length += Serializer.GetStringLength(_columns, "utf-8");
		}

		length += 4;
		foreach (StrList _chnDataList in this.chnDataList)
		{
			// Nested elements are sized by GetMessageLength, which must report the same bytes that
			// SaveMessage writes for each element below.
			length += Serializer.GetMessageLength(_chnDataList);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveInt(stream, this.error);
		Serializer.SaveString(stream, this.table, "utf-8");

		// Count and items together form one block. Moving the count would break Load, which reads
		// the count before the items.
		stream.Write(IPAddress.HostToNetworkOrder(this.columns.Count));
		foreach (string _columns in this.columns)
		{
			Serializer.SaveString(stream, _columns, "utf-8");
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.chnDataList.Count));
		foreach (StrList _chnDataList in this.chnDataList)
		{
			// Each StrList is written through SaveMessage rather than by calling its Save
			// directly, and GetLength and Load use the matching Serializer calls.
			Serializer.SaveMessage(stream, _chnDataList);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_ResChannelList.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.error = Serializer.LoadInt(stream);
		this.table = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));

		this.columns.Clear();
		int _sizeOf_this_columns = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_columns; n++)
		{
			string _columns = DRADAVIOUtils.MakeStringNonNull(Serializer.LoadString(stream, "utf-8"));
			this.columns.Add(_columns);

		}

		// Cleared before refilling so that repeated loads into one instance do not accumulate
		// rows.
		this.chnDataList.Clear();
		int _sizeOf_this_chnDataList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_chnDataList; n++)
		{
			// A fresh StrList for each element, so every list entry is a separate object filled by
			// LoadMessage.
			StrList _chnDataList = new StrList();
			Serializer.LoadMessage(stream, (IMessage)_chnDataList);
			this.chnDataList.Add(_chnDataList);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: StrList
public sealed class StrList : IMessage
{
	/// <summary>
	/// Its own ID, checked whenever the flag is clear.
	/// </summary>
	public const int nMsgID = 192022186;

	private bool bSubMessageFlag;

	// Data members
	public List<string> strList = new List<string>();

	// Constructor
	public StrList()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "StrList";
	}

	/// <summary>
	/// For example, three strings cost 4 for the count plus the three string sizes, plus the ID
	/// size when the flag is clear.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += 4;
		foreach (string _strList in this.strList)
		{
			// Uses the overload without an encoding argument, matching the SaveString and
			// LoadString calls in Save and Load.
			length += Serializer.GetStringLength(_strList);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		// Writes the count raw in network order so that Load can size its loop.
		stream.Write(IPAddress.HostToNetworkOrder(this.strList.Count));
		foreach (string _strList in this.strList)
		{
			Serializer.SaveString(stream, _strList);
		}
	}

	/// <summary>
	/// Replaces the list's contents with the loaded strings, after checking the ID if the flag is
	/// clear.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("StrList.Load() - Invalid message identifier");
			}
		}
			
		this.strList.Clear();
		int _sizeOf_this_strList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_strList; n++)
		{
			// The string returned by LoadString is added as it is.
			string _strList = Serializer.LoadString(stream);
			this.strList.Add(_strList);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_request
public sealed class CDS_request : IMessage
{
	/// <summary>
	/// ID for a message whose only field is contextid.
	/// </summary>
	public const int nMsgID = 40883610;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;

	// Constructor
	public CDS_request()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_request";
	}

	/// <summary>
	/// The size is the ID (when not a sub-message) plus one int.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_request.Load() - Invalid message identifier");
			}
		}
			
		// Reads only the int that Save wrote after the ID.
		this.contextid = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_answer
public sealed class CDS_answer : IMessage
{
	/// <summary>
	/// ID for the pair of ints contextid and errcode.
	/// </summary>
	public const int nMsgID = 157906298;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public int errcode;

	// Constructor
	public CDS_answer()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_answer";
	}

	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		// errcode follows contextid in GetLength, Save and Load alike.
		length += Serializer.GetIntLength(this.errcode);

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		// Written after contextid, and Load reads these two ints in the same order.
		Serializer.SaveInt(stream, this.errcode);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_answer.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.errcode = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_notify
public sealed class CDS_notify : IMessage
{
	/// <summary>
	/// This message carries no data, only its ID.
	/// </summary>
	public const int nMsgID = 86861050;

	private bool bSubMessageFlag;

	// Constructor
	public CDS_notify()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_notify";
	}

	/// <summary>
	/// Returns only the ID size, or 0 when flagged as a sub-message.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// As a sub-message, Save writes nothing at all.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
	}

	/// <summary>
	/// Only checks the ID when one is expected. With the flag set, it reads no bytes.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_notify.Load() - Invalid message identifier");
			}
		}
			
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_ReqInsert
public sealed class CDS_ReqInsert : IMessage
{
	/// <summary>
	/// ID for a message made of contextid, table and a list of StrList values.
	/// </summary>
	public const int nMsgID = 1543754;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public string table;
	/// <summary>
	/// Each element is a StrList, so every entry carries its own list of strings.
	/// </summary>
	public List<StrList> dataValues = new List<StrList>();

	// Constructor
	public CDS_ReqInsert()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_ReqInsert";
	}

	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		// The table string uses the encoding-less overload here and in Save and Load.
		length += Serializer.GetStringLength(this.table);

		// The 4-byte count prefix plus each nested StrList's size as reported by GetMessageLength.
		length += 4;
		foreach (StrList _dataValues in this.dataValues)
		{
			length += Serializer.GetMessageLength(_dataValues);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveString(stream, this.table);

		// The count comes first so Load can create exactly that many StrList instances.
		stream.Write(IPAddress.HostToNetworkOrder(this.dataValues.Count));
		foreach (StrList _dataValues in this.dataValues)
		{
			Serializer.SaveMessage(stream, _dataValues);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_ReqInsert.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		// Stored directly from LoadString.
		this.table = Serializer.LoadString(stream);

		this.dataValues.Clear();
		int _sizeOf_this_dataValues = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_dataValues; n++)
		{
			// A new instance for each element before LoadMessage fills it.
			StrList _dataValues = new StrList();
			Serializer.LoadMessage(stream, (IMessage)_dataValues);
			this.dataValues.Add(_dataValues);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_AnsInsert
public sealed class CDS_AnsInsert : IMessage
{
	/// <summary>
	/// ID for a message made of contextid, errcode and two lists of ints.
	/// </summary>
	public const int nMsgID = 182026506;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public int errcode;
	/// <summary>
	/// Both int lists are each sent as a raw count followed by their values.
	/// </summary>
	public List<int> errors = new List<int>();
	public List<int> keyColumns = new List<int>();

	// Constructor
	public CDS_AnsInsert()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_AnsInsert";
	}

	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetIntLength(this.errcode);

		// For example, two errors add 4 plus two int sizes.
		length += 4;
		foreach (int _errors in this.errors)
		{
			length += Serializer.GetIntLength(_errors);
		}

		length += 4;
		foreach (int _keyColumns in this.keyColumns)
		{
			// Sized with GetIntLength so it matches the SaveInt calls used in Save.
			length += Serializer.GetIntLength(_keyColumns);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveInt(stream, this.errcode);

		// The errors block is written before keyColumns, and Load reads them in that order.
		stream.Write(IPAddress.HostToNetworkOrder(this.errors.Count));
		foreach (int _errors in this.errors)
		{
			Serializer.SaveInt(stream, _errors);
		}

		stream.Write(IPAddress.HostToNetworkOrder(this.keyColumns.Count));
		foreach (int _keyColumns in this.keyColumns)
		{
			Serializer.SaveInt(stream, _keyColumns);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_AnsInsert.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.errcode = Serializer.LoadInt(stream);

		// Cleared so that a reused instance holds only this load's values.
		this.errors.Clear();
		int _sizeOf_this_errors = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_errors; n++)
		{
			int _errors = Serializer.LoadInt(stream);
			this.errors.Add(_errors);

		}

		// The second list is read right after the first, and its count starts where the errors
		// items end.
		this.keyColumns.Clear();
		int _sizeOf_this_keyColumns = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_keyColumns; n++)
		{
			int _keyColumns = Serializer.LoadInt(stream);
			this.keyColumns.Add(_keyColumns);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_ReqDelete
public sealed class CDS_ReqDelete : IMessage
{
	/// <summary>
	/// ID for a message made of contextid, table and a list of StrList values.
	/// </summary>
	public const int nMsgID = 157748666;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public string table;
	/// <summary>
	/// Each element is a StrList, serialized through Serializer's message calls.
	/// </summary>
	public List<StrList> keyValues = new List<StrList>();

	// Constructor
	public CDS_ReqDelete()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_ReqDelete";
	}

	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetStringLength(this.table);

		// The 4 is the raw count, and each element's size comes from GetMessageLength.
		length += 4;
		foreach (StrList _keyValues in this.keyValues)
		{
			length += Serializer.GetMessageLength(_keyValues);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveString(stream, this.table);

		// Count before elements, matching the read loop in Load.
		stream.Write(IPAddress.HostToNetworkOrder(this.keyValues.Count));
		foreach (StrList _keyValues in this.keyValues)
		{
			Serializer.SaveMessage(stream, _keyValues);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_ReqDelete.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.table = Serializer.LoadString(stream);

		// Cleared before refilling.
		this.keyValues.Clear();
		int _sizeOf_this_keyValues = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_keyValues; n++)
		{
			// A new StrList for each element, filled by LoadMessage.
			StrList _keyValues = new StrList();
			Serializer.LoadMessage(stream, (IMessage)_keyValues);
			this.keyValues.Add(_keyValues);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_AnsDelete
public sealed class CDS_AnsDelete : IMessage
{
	/// <summary>
	/// ID for a message made of contextid, errcode and a list of ints.
	/// </summary>
	public const int nMsgID = 757322;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public int errcode;
	/// <summary>
	/// Sent as a raw count followed by each int through SaveInt.
	/// </summary>
	public List<int> errors = new List<int>();

	// Constructor
	public CDS_AnsDelete()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_AnsDelete";
	}

	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetIntLength(this.errcode);

		// For example, an empty errors list still adds the 4-byte count.
		length += 4;
		foreach (int _errors in this.errors)
		{
			length += Serializer.GetIntLength(_errors);
		}

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveInt(stream, this.errcode);

		stream.Write(IPAddress.HostToNetworkOrder(this.errors.Count));
		foreach (int _errors in this.errors)
		{
			Serializer.SaveInt(stream, _errors);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_AnsDelete.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.errcode = Serializer.LoadInt(stream);

		// Cleared so that only the loaded values remain.
		this.errors.Clear();
		int _sizeOf_this_errors = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_errors; n++)
		{
			int _errors = Serializer.LoadInt(stream);
			this.errors.Add(_errors);

		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

// MessageDefinition :: CDS_ReqSelect
public sealed class CDS_ReqSelect : IMessage
{
	/// <summary>
	/// ID for a message whose strings and string lists alternate on the wire.
	/// </summary>
	public const int nMsgID = 91492202;

	private bool bSubMessageFlag;

	// Data members
	public int contextid;
	public string table;
	/// <summary>
	/// Two string lists, columns and keyValues, with the single string selectType between them.
	/// </summary>
	public List<string> columns = new List<string>();
	public string selectType;
	public List<string> keyValues = new List<string>();
	public string orderby;

	// Constructor
	public CDS_ReqSelect()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() {
	    return nMsgID;
	}

	public override string GetName()
	{
		return "CDS_ReqSelect";
	}

	/// <summary>
	/// Order: table, columns block, selectType, keyValues block, orderby. Save and Load use the
	/// same order.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
	
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);		// MessageID 
		}
	
		// Message members
		length += Serializer.GetIntLength(this.contextid);
		length += Serializer.GetStringLength(this.table);

		// The 4 counts the raw column count, followed by each column's string size.
		length += 4;
		foreach (string _columns in this.columns)
		{
			length += Serializer.GetStringLength(_columns);
		}

		length += Serializer.GetStringLength(this.selectType);

		length += 4;
		foreach (string _keyValues in this.keyValues)
		{
			length += Serializer.GetStringLength(_keyValues);
		}

		length += Serializer.GetStringLength(this.orderby);

		return(length);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));			// Save message ID
		}
			
		Serializer.SaveInt(stream, this.contextid);
		Serializer.SaveString(stream, this.table);

		stream.Write(IPAddress.HostToNetworkOrder(this.columns.Count));
		foreach (string _columns in this.columns)
		{
			Serializer.SaveString(stream, _columns);
		}

		// selectType sits between the two list blocks, so Load must read it after the columns and
		// before keyValues.
		Serializer.SaveString(stream, this.selectType);

		stream.Write(IPAddress.HostToNetworkOrder(this.keyValues.Count));
		foreach (string _keyValues in this.keyValues)
		{
			Serializer.SaveString(stream, _keyValues);
		}

		// orderby is the last field, so any bytes after it belong to whatever follows in the
		// stream.
		Serializer.SaveString(stream, this.orderby);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int _nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
			if (_nTempMsgID != nMsgID)
			{
				throw new XDRException("CDS_ReqSelect.Load() - Invalid message identifier");
			}
		}
			
		this.contextid = Serializer.LoadInt(stream);
		this.table = Serializer.LoadString(stream);

		// Cleared before the loop so repeated loads replace the earlier columns.
		this.columns.Clear();
		int _sizeOf_this_columns = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_columns; n++)
		{
			string _columns = Serializer.LoadString(stream);
			this.columns.Add(_columns);

		}

		// Read at this point because Save wrote it between the two lists.
		this.selectType = Serializer.LoadString(stream);

		this.keyValues.Clear();
		// The keyValues count starts right after selectType's bytes.
		int _sizeOf_this_keyValues = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int n = 0; n < _sizeOf_this_keyValues; n++)
		{
			string _keyValues = Serializer.LoadString(stream);
			this.keyValues.Add(_keyValues);

		}

		// Consumes the final string written by Save.
		this.orderby = Serializer.LoadString(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
