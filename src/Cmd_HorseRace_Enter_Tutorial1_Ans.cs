/*
 * Replies with an error code and message, a tutorial-reward flag, a race description with three
 * sync blocks, six race and money numbers, and seven prize blocks, all in one flat record. The
 * nested HorseRace_* messages are created with their declarations and handed to Serializer, and
 * Load reuses those instances instead of replacing them. GetLength, Save and Load must list the
 * scalars and nested messages in exactly the same sequence, because each method processes them one
 * after another. The message ID leads the record unless the sub-message flag is set, and Load
 * throws XDRException on a wrong ID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Enter_Tutorial1_Ans : IMessage
{
	public Cmd_HorseRace_Enter_Tutorial1_Ans( )
	{
		bSubMessageFlag = false;
	}

// override IMessage
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Enter_Tutorial1_Ans";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		
		nLength += Serializer.GetIntLength(nErrorCode);
		
		
		nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
		
		
		nLength += Serializer.GetBooleanLength(bRecvTutorialReward);
		

		// Each nested message adds whatever Serializer.GetMessageLength reports for it. As in
		// Save, the four race blocks come before the scalars.
		nLength += Serializer.GetMessageLength(RaceInfo);
		nLength += Serializer.GetMessageLength(Race_Base_SyncInfo);
		nLength += Serializer.GetMessageLength(Race_W_SyncInfo);
		nLength += Serializer.GetMessageLength(Race_OE_SyncInfo);
		


		// Six scalars sit between the race blocks and the prize blocks: five longs, plus
		// nRaceOrder as an int in second place.
		nLength += Serializer.GetLongLength(llRaceNo);

		nLength += Serializer.GetIntLength(nRaceOrder);

		nLength += Serializer.GetLongLength(llTotalEarnMoney);

		nLength += Serializer.GetLongLength(llOverMoney);

		nLength += Serializer.GetLongLength(llFinalMoney);

		nLength += Serializer.GetLongLength(llWinHorseRecord);
		// The seven prize blocks close the record in the order W, P1, P2, P3, Q, OE, HL, which
		// Save and Load repeat.
		nLength += Serializer.GetMessageLength(ResultInfoW);
		nLength += Serializer.GetMessageLength(ResultInfoP1);
		nLength += Serializer.GetMessageLength(ResultInfoP2);
		nLength += Serializer.GetMessageLength(ResultInfoP3);
		nLength += Serializer.GetMessageLength(ResultInfoQ);
		nLength += Serializer.GetMessageLength(ResultInfoOE);
		nLength += Serializer.GetMessageLength(ResultInfoHL);

		

        return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveInt(stream, nErrorCode);
		

		Serializer.SaveString(stream, strErrorMessage, string.Empty);
		

		Serializer.SaveBoolean(stream, bRecvTutorialReward);
		
		
		//Save Objects
		Serializer.SaveMessage(stream, RaceInfo);
		Serializer.SaveMessage(stream, Race_Base_SyncInfo);
		Serializer.SaveMessage(stream, Race_W_SyncInfo);
		Serializer.SaveMessage(stream, Race_OE_SyncInfo);
		

		Serializer.SaveLong(stream, llRaceNo);

		Serializer.SaveInt(stream, nRaceOrder);

		Serializer.SaveLong(stream, llTotalEarnMoney);

		Serializer.SaveLong(stream, llOverMoney);

		Serializer.SaveLong(stream, llFinalMoney);

		Serializer.SaveLong(stream, llWinHorseRecord);
		Serializer.SaveMessage(stream, ResultInfoW);
		Serializer.SaveMessage(stream, ResultInfoP1);
		Serializer.SaveMessage(stream, ResultInfoP2);
		Serializer.SaveMessage(stream, ResultInfoP3);
		Serializer.SaveMessage(stream, ResultInfoQ);
		Serializer.SaveMessage(stream, ResultInfoOE);
		Serializer.SaveMessage(stream, ResultInfoHL);
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Enter_Tutorial1_Ans.Load() - Invalid message identifier");
			}
		}

		
		// As in Save, the error code and message come first, before any race data.
		nErrorCode = Serializer.LoadInt(stream);
		
		
		strErrorMessage = Serializer.LoadString(stream, string.Empty);
		
		
		bRecvTutorialReward = Serializer.LoadBoolean(stream);
		

		//Load Objects
		Serializer.LoadMessage(stream, RaceInfo);
		// The return value is not used, because the objects passed in are the ones that receive
		// the data. These fields must therefore be non-null when Load runs, which the field
		// initializers ensure unless a caller assigns null.
		Serializer.LoadMessage(stream, Race_Base_SyncInfo);
		Serializer.LoadMessage(stream, Race_W_SyncInfo);
		Serializer.LoadMessage(stream, Race_OE_SyncInfo);
		

		llRaceNo = Serializer.LoadLong(stream);

		nRaceOrder = Serializer.LoadInt(stream);

		llTotalEarnMoney = Serializer.LoadLong(stream);

		llOverMoney = Serializer.LoadLong(stream);

		llFinalMoney = Serializer.LoadLong(stream);

		llWinHorseRecord = Serializer.LoadLong(stream);
		Serializer.LoadMessage(stream, ResultInfoW);
		Serializer.LoadMessage(stream, ResultInfoP1);
		Serializer.LoadMessage(stream, ResultInfoP2);
		Serializer.LoadMessage(stream, ResultInfoP3);
		Serializer.LoadMessage(stream, ResultInfoQ);
		Serializer.LoadMessage(stream, ResultInfoOE);
		Serializer.LoadMessage(stream, ResultInfoHL);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 238262682;

	public int nErrorCode;
	
	public string strErrorMessage;
	
	public bool bRecvTutorialReward;

    /// <summary>
    /// Every nested block is allocated here, so GetLength, Save and Load can pass it to Serializer
    /// without a null check. RaceInfo has a different type from the three HorseRace_SyncInfo
    /// blocks.
    /// </summary>
    public HorseRace_NewRaceInfo RaceInfo = new HorseRace_NewRaceInfo();
	public HorseRace_SyncInfo Race_Base_SyncInfo = new HorseRace_SyncInfo();
	public HorseRace_SyncInfo Race_W_SyncInfo = new HorseRace_SyncInfo();
	public HorseRace_SyncInfo Race_OE_SyncInfo = new HorseRace_SyncInfo();
	public HorseRace_PrizeInfo ResultInfoW = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP1 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP2 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP3 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoQ = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoOE = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoHL = new HorseRace_PrizeInfo();


	/// <summary>
	/// On the wire these scalars appear in the same order as they are declared here, between the
	/// sync blocks and the prize blocks.
	/// </summary>
	public long llRaceNo;
	public int nRaceOrder;
	public long llTotalEarnMoney;
	public long llOverMoney;
	public long llFinalMoney;
	public long llWinHorseRecord;
}
