/*
 * Holds a race recording (four float times, an int frame count and a list of float frame values)
 * and converts it to and from a binary stream. The list is written as a four-byte network-order
 * count followed by its floats, and Load rebuilds it from that prefix.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class HorseRace_RaceData : IMessage
{
	public	const	int	nMsgID	= 262574378;
		
	private	bool	bSubMessageFlag;

	public	float	fStartRealTm;
	public	float	fEndRealTm;
	public	float	fStartGameTm;
	public	float	fEndGameTm;
	/// <summary>
	/// Stored and sent as its own int; Load fills the list from the written list count, not from
	/// this field.
	/// </summary>
	public	int	nFrameCount;
	public	List< float > vecFrameData = new List< float>();

	public	HorseRace_RaceData()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_RaceData"; }
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_RaceData.nMsgID );
		}

		nTotalSize += Serializer.GetFloatLength( this.fStartRealTm );
		nTotalSize += Serializer.GetFloatLength( this.fEndRealTm );
		nTotalSize += Serializer.GetFloatLength( this.fStartGameTm );
		nTotalSize += Serializer.GetFloatLength( this.fEndGameTm );
		nTotalSize += Serializer.GetIntLength( this.nFrameCount );
		// Four bytes for the list count, matching the Int32 that Save writes with BinaryWriter.
		// For three frames, the list adds these 4 plus three GetFloatLength terms.
		nTotalSize += 4;
		foreach( var data in vecFrameData )
		{
			nTotalSize += Serializer.GetFloatLength( data );
		}

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_RaceData.nMsgID ) );
		}

		Serializer.SaveFloat( stream, this.fStartRealTm );
		Serializer.SaveFloat( stream, this.fEndRealTm );
		Serializer.SaveFloat( stream, this.fStartGameTm );
		Serializer.SaveFloat( stream, this.fEndGameTm );
		Serializer.SaveInt( stream, this.nFrameCount );
		// The count comes from the list itself, so Load reads exactly as many floats as are
		// written below.
		stream.Write( IPAddress.HostToNetworkOrder (this.vecFrameData.Count) );
		foreach( var data in vecFrameData )
		{
			Serializer.SaveFloat( stream, data );
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if( nMsgNo != HorseRace_RaceData.nMsgID )
				throw new XDRException("HorseRace_RaceData.Load() - Invalid message identifier");
		}

		this.fStartRealTm = Serializer.LoadFloat( stream );
		this.fEndRealTm = Serializer.LoadFloat( stream );
		this.fStartGameTm = Serializer.LoadFloat( stream );
		this.fEndGameTm = Serializer.LoadFloat( stream );
		this.nFrameCount = Serializer.LoadInt( stream );
		// Clearing first keeps a reused instance from appending new frames after old ones.
		this.vecFrameData.Clear();
		// A zero or negative count runs the loop no times and leaves the list empty.
		var vecFrameData_Count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for (var vecFrameData_Index = 0; vecFrameData_Index < vecFrameData_Count; vecFrameData_Index++) 
		{
			var vecFrameData_Temp = Serializer.LoadFloat( stream );
			this.vecFrameData.Add(vecFrameData_Temp);
		}
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
