/*
 * Converts game messages to and from a binary stream, one sealed class per message, with classes
 * named as Req and Ans pairs. The sender fills the public fields, asks GetLength for the byte
 * size, then calls Save. The receiver constructs the matching class and calls Load. Unless the
 * sub-message flag is set, each message begins with its big-endian nMsgID, which Load checks
 * before reading anything else. After that come the fields in one fixed order, and GetLength, Save
 * and Load in a class must all follow that same order or the bytes stop lining up. List fields are
 * written as a big-endian 32-bit count followed by each element's own Serializer encoding.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer carrying the error result, carrot total, two variable-length lists and four seed
/// counters. It is the only class here with list fields, so it is the only one whose GetLength adds
/// fixed 4-byte count prefixes.
/// </summary>
public sealed class Cmd_HorseRace_Start_CarrotFarm_Ans : XDR.IMessage
{
	/// <summary>
	/// Identifies this message type on the wire, and no two classes in this file share a value.
	/// Save writes it first and Load rejects any other value.
	/// </summary>
	public const int nMsgID = 166953546;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the leading message ID, so the encoding starts
	/// directly at nErrorCode. It is false after construction and changes only through
	/// SetSubMessageFlag.
	/// </summary>
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public int nCarrot;
	/// <summary>
	/// Created at construction, so GetLength and Save can enumerate it even if the caller never
	/// adds anything. An empty list still costs its 4-byte count.
	/// </summary>
	public List< HorseRace_FlowerPot > vecFlowerPot = new List< HorseRace_FlowerPot >();
	public long llNormalSeedRemainTime;
	public int nNormalSeedCount;
	public int nOrganicSeedCount;
	public int nRareSeedCount;
	public int nLegendSeedCount;
	public List< HorseRace_SettingInfo > vecSettingInfo = new List< HorseRace_SettingInfo >();

	public Cmd_HorseRace_Start_CarrotFarm_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Start_CarrotFarm_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Start_CarrotFarm_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		// This must test the same flag as Save and Load, or the computed length would be off by
		// the ID's size.
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nErrorCode );
		length += Serializer.GetStringLength( strErrorMessage, string.Empty );
		length += Serializer.GetIntLength( nCarrot );
		// Counts the list-length prefix that Save writes with BinaryWriter.Write(int), which
		// always takes 4 bytes whatever the count.
		length += 4;
		// Each element's size comes from Serializer.GetMessageLength, so a list of 3 pots adds 4
		// plus the three pots' own lengths.
		foreach( IMessage message in vecFlowerPot )
		{
			length += Serializer.GetMessageLength( message );
		}
		length += Serializer.GetLongLength( llNormalSeedRemainTime );
		length += Serializer.GetIntLength( nNormalSeedCount );
		length += Serializer.GetIntLength( nOrganicSeedCount );
		length += Serializer.GetIntLength( nRareSeedCount );
		length += Serializer.GetIntLength( nLegendSeedCount );
		// Second 4-byte count prefix, this one for vecSettingInfo, mirroring the write in Save.
		length += 4;
		foreach( IMessage message in vecSettingInfo )
		{
			length += Serializer.GetMessageLength( message );
		}

		return length;
	}

	/// <summary>
	/// Writes fields in exactly the order Load reads them: header, error code, message, carrot, pot
	/// list, remaining time, the four seed counts, then the setting list.
	/// </summary>
	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			// HostToNetworkOrder makes the ID big-endian regardless of machine byte order, and
			// Load reverses it with NetworkToHostOrder.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveString( stream, strErrorMessage, string.Empty );
		Serializer.SaveInt( stream, nCarrot );
		// Count prefix in big-endian, so a list of 2 pots is written as the bytes 00 00 00 02,
		// followed by the two pot encodings.
		stream.Write( IPAddress.HostToNetworkOrder( vecFlowerPot.Count ) );
		foreach( IMessage message in vecFlowerPot )
		{
			Serializer.SaveMessage( stream, message );
		}
		Serializer.SaveLong( stream, llNormalSeedRemainTime );
		Serializer.SaveInt( stream, nNormalSeedCount );
		Serializer.SaveInt( stream, nOrganicSeedCount );
		Serializer.SaveInt( stream, nRareSeedCount );
		Serializer.SaveInt( stream, nLegendSeedCount );
		stream.Write( IPAddress.HostToNetworkOrder( vecSettingInfo.Count ) );
		foreach( IMessage message in vecSettingInfo )
		{
			Serializer.SaveMessage( stream, message );
		}
	}

	/// <summary>
	/// Reads fields back in the order Save wrote them. Scalars are overwritten, and each list is
	/// cleared and refilled.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			// This local hides the constant of the same name, which is why the comparison below
			// spells out the class-qualified constant.
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Start_CarrotFarm_Ans.nMsgID != nMsgID )
			{
				// Thrown before any field is assigned, so the object keeps its previous values,
				// though 4 bytes of the stream have already been consumed.
				throw new XDRException( "Cmd_HorseRace_Start_CarrotFarm_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		strErrorMessage = Serializer.LoadString( stream, string.Empty );
		nCarrot = Serializer.LoadInt( stream );
		// Clearing first keeps a reused instance from appending the new pots after those of an
		// earlier load.
		vecFlowerPot.Clear();
		// Counts down from the decoded prefix. A prefix of 2 runs the body for i = 2 and i = 1,
		// while 0 or any negative value adds nothing.
		for( int i = IPAddress.NetworkToHostOrder( stream.ReadInt32() ); 0 < i; --i )
		{
			// A new object per element, filled by Serializer.LoadMessage and only then added to
			// the list.
			HorseRace_FlowerPot _HorseRace_FlowerPot = new HorseRace_FlowerPot();
			Serializer.LoadMessage( stream, _HorseRace_FlowerPot );
			vecFlowerPot.Add( _HorseRace_FlowerPot );
		}
		llNormalSeedRemainTime = Serializer.LoadLong( stream );
		nNormalSeedCount = Serializer.LoadInt( stream );
		nOrganicSeedCount = Serializer.LoadInt( stream );
		nRareSeedCount = Serializer.LoadInt( stream );
		nLegendSeedCount = Serializer.LoadInt( stream );
		// Same clear-and-refill pattern as the pot list, using the second count prefix.
		vecSettingInfo.Clear();
		for( int i = IPAddress.NetworkToHostOrder( stream.ReadInt32() ); 0 < i; --i )
		{
			HorseRace_SettingInfo _HorseRace_SettingInfo = new HorseRace_SettingInfo();
			Serializer.LoadMessage( stream, _HorseRace_SettingInfo );
			vecSettingInfo.Add( _HorseRace_SettingInfo );
		}
	}

	/// <summary>
	/// The flag has to be set the same way on the writing and the reading side before GetLength,
	/// Save or Load, otherwise one side expects a 4-byte ID the other did not send.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request with no fields of its own. Its whole encoding is the message ID, or nothing when the
/// sub-message flag is set.
/// </summary>
public sealed class Cmd_HorseRace_End_CarrotFarm_Req : XDR.IMessage
{
	public const int nMsgID = 246449034;
	private bool bSubMessageFlag;

	public Cmd_HorseRace_End_CarrotFarm_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_End_CarrotFarm_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_End_CarrotFarm_Req";
	}

	/// <summary>
	/// Returns 0 when the flag is set, matching a Save that then writes no bytes.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
	}

	/// <summary>
	/// Only validates the ID. With the flag set it reads nothing and cannot fail.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_End_CarrotFarm_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_End_CarrotFarm_Req.Load() - Invalid message identifier" );
			}
		}
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Answer carrying just an error code and error message.
/// </summary>
public sealed class Cmd_HorseRace_End_CarrotFarm_Ans : XDR.IMessage
{
	public const int nMsgID = 169575274;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;

	public Cmd_HorseRace_End_CarrotFarm_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_End_CarrotFarm_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_End_CarrotFarm_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nErrorCode );
		// The same string.Empty argument is given to GetStringLength, SaveString and LoadString,
		// keeping the three calls consistent.
		length += Serializer.GetStringLength( strErrorMessage, string.Empty );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveString( stream, strErrorMessage, string.Empty );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_End_CarrotFarm_Ans.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_End_CarrotFarm_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		strErrorMessage = Serializer.LoadString( stream, string.Empty );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request carrying an int seed type followed by a 64-bit pot number. Swapping their order in one
/// method alone would misread both values.
/// </summary>
public sealed class Cmd_HorseRace_Plant_Seed_Req : XDR.IMessage
{
	public const int nMsgID = 195720938;
	private bool bSubMessageFlag;
	public int nSeedType;
	/// <summary>
	/// Encoded through the long helpers, unlike the int fields around it.
	/// </summary>
	public long llFlowerPotNo;

	public Cmd_HorseRace_Plant_Seed_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Plant_Seed_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Plant_Seed_Req";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nSeedType );
		length += Serializer.GetLongLength( llFlowerPotNo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nSeedType );
		Serializer.SaveLong( stream, llFlowerPotNo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Plant_Seed_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Plant_Seed_Req.Load() - Invalid message identifier" );
			}
		}
		nSeedType = Serializer.LoadInt( stream );
		llFlowerPotNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Answer with error info, seed timer and counters, followed by one nested pot. Because the pot is
/// a single value rather than a list, it has no count prefix.
/// </summary>
public sealed class Cmd_HorseRace_Plant_Seed_Ans : XDR.IMessage
{
	public const int nMsgID = 83918362;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public long llNormalSeedRemainTime;
	public int nNormalSeedCount;
	public int nOrganicSeedCount;
	public int nRareSeedCount;
	public int nLegendSeedCount;
	/// <summary>
	/// Created with the message, and Load fills this existing object rather than replacing it, so
	/// outside references to it see the loaded values.
	/// </summary>
	public HorseRace_FlowerPot FlowerPotInfo = new HorseRace_FlowerPot();

	public Cmd_HorseRace_Plant_Seed_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Plant_Seed_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Plant_Seed_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nErrorCode );
		length += Serializer.GetStringLength( strErrorMessage, string.Empty );
		length += Serializer.GetLongLength( llNormalSeedRemainTime );
		length += Serializer.GetIntLength( nNormalSeedCount );
		length += Serializer.GetIntLength( nOrganicSeedCount );
		length += Serializer.GetIntLength( nRareSeedCount );
		length += Serializer.GetIntLength( nLegendSeedCount );
		// The nested pot is measured last because Save writes it last.
		length += Serializer.GetMessageLength( FlowerPotInfo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveString( stream, strErrorMessage, string.Empty );
		Serializer.SaveLong( stream, llNormalSeedRemainTime );
		Serializer.SaveInt( stream, nNormalSeedCount );
		Serializer.SaveInt( stream, nOrganicSeedCount );
		Serializer.SaveInt( stream, nRareSeedCount );
		Serializer.SaveInt( stream, nLegendSeedCount );
		Serializer.SaveMessage( stream, FlowerPotInfo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Plant_Seed_Ans.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Plant_Seed_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		strErrorMessage = Serializer.LoadString( stream, string.Empty );
		llNormalSeedRemainTime = Serializer.LoadLong( stream );
		nNormalSeedCount = Serializer.LoadInt( stream );
		nOrganicSeedCount = Serializer.LoadInt( stream );
		nRareSeedCount = Serializer.LoadInt( stream );
		nLegendSeedCount = Serializer.LoadInt( stream );
		// Loads into the current FlowerPotInfo instance after the four seed counts.
		Serializer.LoadMessage( stream, FlowerPotInfo );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request carrying only a 64-bit pot number after the optional header.
/// </summary>
public sealed class Cmd_HorseRace_Harvest_Seed_Req : XDR.IMessage
{
	public const int nMsgID = 67920346;
	private bool bSubMessageFlag;
	public long llFlowerPotNo;

	public Cmd_HorseRace_Harvest_Seed_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Harvest_Seed_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Harvest_Seed_Req";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetLongLength( llFlowerPotNo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveLong( stream, llFlowerPotNo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Harvest_Seed_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Harvest_Seed_Req.Load() - Invalid message identifier" );
			}
		}
		llFlowerPotNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Answer carrying gained and resulting carrot and gem amounts, followed by the updated pot.
/// </summary>
public sealed class Cmd_HorseRace_Harvest_Seed_Ans : XDR.IMessage
{
	public const int nMsgID = 189294282;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public int nIncreasedCarrot;
	public int nIncreasedGem;
	public int nCarrot;
	public int nGem;
	/// <summary>
	/// Always non-null after construction, so GetMessageLength and SaveMessage receive an object
	/// even when the caller never sets it.
	/// </summary>
	public HorseRace_FlowerPot FlowerPotInfo = new HorseRace_FlowerPot();

	public Cmd_HorseRace_Harvest_Seed_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Harvest_Seed_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Harvest_Seed_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nErrorCode );
		length += Serializer.GetStringLength( strErrorMessage, string.Empty );
		length += Serializer.GetIntLength( nIncreasedCarrot );
		length += Serializer.GetIntLength( nIncreasedGem );
		length += Serializer.GetIntLength( nCarrot );
		length += Serializer.GetIntLength( nGem );
		// Measured after the four ints to mirror its final position in Save.
		length += Serializer.GetMessageLength( FlowerPotInfo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveString( stream, strErrorMessage, string.Empty );
		Serializer.SaveInt( stream, nIncreasedCarrot );
		Serializer.SaveInt( stream, nIncreasedGem );
		Serializer.SaveInt( stream, nCarrot );
		Serializer.SaveInt( stream, nGem );
		Serializer.SaveMessage( stream, FlowerPotInfo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Harvest_Seed_Ans.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Harvest_Seed_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		strErrorMessage = Serializer.LoadString( stream, string.Empty );
		nIncreasedCarrot = Serializer.LoadInt( stream );
		nIncreasedGem = Serializer.LoadInt( stream );
		nCarrot = Serializer.LoadInt( stream );
		nGem = Serializer.LoadInt( stream );
		// Read in place as the final item, so the stream ends right after the pot's encoding.
		Serializer.LoadMessage( stream, FlowerPotInfo );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request carrying an int request type, then a 64-bit pot number.
/// </summary>
public sealed class Cmd_HorseRace_FlowerPot_InstantComplete_Req : XDR.IMessage
{
	public const int nMsgID = 166860618;
	private bool bSubMessageFlag;
	public int nReqType;
	public long llFlowerPotNo;

	public Cmd_HorseRace_FlowerPot_InstantComplete_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_FlowerPot_InstantComplete_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_FlowerPot_InstantComplete_Req";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nReqType );
		length += Serializer.GetLongLength( llFlowerPotNo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nReqType );
		Serializer.SaveLong( stream, llFlowerPotNo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_FlowerPot_InstantComplete_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_FlowerPot_InstantComplete_Req.Load() - Invalid message identifier" );
			}
		}
		nReqType = Serializer.LoadInt( stream );
		llFlowerPotNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Unlike the other answers here, this one has no error string, so its encoding goes straight from
/// nErrorCode to llMoney.
/// </summary>
public sealed class Cmd_HorseRace_FlowerPot_InstantComplete_Ans : XDR.IMessage
{
	public const int nMsgID = 140957418;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public long llMoney;
	public int nGem;
	public HorseRace_FlowerPot FlowerPotInfo = new HorseRace_FlowerPot();

	public Cmd_HorseRace_FlowerPot_InstantComplete_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_FlowerPot_InstantComplete_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_FlowerPot_InstantComplete_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		// No GetStringLength call appears here, matching the absence of a string field in Save and
		// Load.
		length += Serializer.GetIntLength( nErrorCode );
		length += Serializer.GetLongLength( llMoney );
		length += Serializer.GetIntLength( nGem );
		length += Serializer.GetMessageLength( FlowerPotInfo );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveLong( stream, llMoney );
		Serializer.SaveInt( stream, nGem );
		Serializer.SaveMessage( stream, FlowerPotInfo );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_FlowerPot_InstantComplete_Ans.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_FlowerPot_InstantComplete_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		llMoney = Serializer.LoadLong( stream );
		nGem = Serializer.LoadInt( stream );
		// The nested pot is filled in place after the gem count.
		Serializer.LoadMessage( stream, FlowerPotInfo );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request carrying a single int exchange type.
/// </summary>
public sealed class Cmd_HorseRace_Exchange_Carrot_Req : XDR.IMessage
{
	public const int nMsgID = 60332762;
	private bool bSubMessageFlag;
	public int nExchangeType;

	public Cmd_HorseRace_Exchange_Carrot_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Exchange_Carrot_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Exchange_Carrot_Req";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nExchangeType );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nExchangeType );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Exchange_Carrot_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Exchange_Carrot_Req.Load() - Invalid message identifier" );
			}
		}
		nExchangeType = Serializer.LoadInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Answer carrying error info, then a 64-bit money value and an int carrot value.
/// </summary>
public sealed class Cmd_HorseRace_Exchange_Carrot_Ans : XDR.IMessage
{
	public const int nMsgID = 127938906;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public long llMoney;
	public int nCarrot;

	public Cmd_HorseRace_Exchange_Carrot_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Exchange_Carrot_Ans.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Exchange_Carrot_Ans";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nErrorCode );
		length += Serializer.GetStringLength( strErrorMessage, string.Empty );
		// The long field is measured with GetLongLength and the carrot with GetIntLength, matching
		// the Save and Load helpers.
		length += Serializer.GetLongLength( llMoney );
		length += Serializer.GetIntLength( nCarrot );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveString( stream, strErrorMessage, string.Empty );
		Serializer.SaveLong( stream, llMoney );
		Serializer.SaveInt( stream, nCarrot );
	}

	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Exchange_Carrot_Ans.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Exchange_Carrot_Ans.Load() - Invalid message identifier" );
			}
		}
		nErrorCode = Serializer.LoadInt( stream );
		strErrorMessage = Serializer.LoadString( stream, string.Empty );
		llMoney = Serializer.LoadLong( stream );
		nCarrot = Serializer.LoadInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}


/// <summary>
/// Request carrying three ints, open type, pot type and pot position, in that order.
/// </summary>
public sealed class Cmd_HorseRace_Open_FlowerPot_Req : XDR.IMessage
{
	public const int nMsgID = 173658794;
	private bool bSubMessageFlag;
	public int nOpenType;
	public int nFlowerPotType;
	public int nFlowerPotPos;

	public Cmd_HorseRace_Open_FlowerPot_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return Cmd_HorseRace_Open_FlowerPot_Req.nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Open_FlowerPot_Req";
	}

	public override int GetLength()
	{
		int length = 0;
		if( false == bSubMessageFlag )
		{
			length += Serializer.GetIntLength( nMsgID );
		}
		length += Serializer.GetIntLength( nOpenType );
		length += Serializer.GetIntLength( nFlowerPotType );
		length += Serializer.GetIntLength( nFlowerPotPos );

		return length;
	}

	public override void Save( BinaryWriter stream )
	{
		if( false == bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
		Serializer.SaveInt( stream, nOpenType );
		Serializer.SaveInt( stream, nFlowerPotType );
		Serializer.SaveInt( stream, nFlowerPotPos );
	}

	/// <summary>
	/// Reads the three ints in the order Save writes them, and none of them is range-checked here.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( false == bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( Cmd_HorseRace_Open_FlowerPot_Req.nMsgID != nMsgID )
			{
				throw new XDRException( "Cmd_HorseRace_Open_FlowerPot_Req.Load() - Invalid message identifier" );
			}
		}
		nOpenType = Serializer.LoadInt( stream );
		nFlowerPotType = Serializer.LoadInt( stream );
		nFlowerPotPos = Serializer.LoadInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag ()
	{
		return bSubMessageFlag;
	}

}
