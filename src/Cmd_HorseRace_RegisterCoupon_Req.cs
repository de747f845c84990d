/*
 * Encodes and decodes a request whose only field is the coupon number string, placed after the
 * optional 4-byte message identifier. GetLength, Save and Load pass the same second argument to
 * the Serializer string helpers, so the length they compute agrees with what is written and read.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_RegisterCoupon_Req : XDR.IMessage
{
	public const int	nMsgID = 239042714;
	/// <summary>
	/// The constructor does not set this field, so it is null until assigned or loaded.
	/// </summary>
	public string strCouponNumber;

	/// <summary>
	/// When true, only the string is encoded, with no identifier in front.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_RegisterCoupon_Req()
	: base()
	{
		bSubMessageFlag	= false;	
	}
	
	public override int GetID() 
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_RegisterCoupon_Req";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// The size depends on the string's value, so it is computed each time rather than fixed.
		nSize += XDR.Translator.Serializer.GetStringLength( strCouponNumber, string.Empty);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		XDR.Translator.Serializer.SaveString( stream, strCouponNumber, string.Empty);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_RegisterCoupon_Req.Load() - Invalid message identifier");
			}
		}

		
		// The string is the last thing read, and Load stops after it.
		strCouponNumber = XDR.Translator.Serializer.LoadString( stream, string.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
