/*
 * Carries a promotion answer: a transaction id, a success flag, a result code, a list of result
 * message strings, and a run of campaign, date, reward and mission fields. GetLength, Save and
 * Load handle the same fields in the same order. Only the list count is written as a raw
 * big-endian Int32; every other value goes through the XDR serializer. The list sits mid-record,
 * so later fields are read only after all counted strings are consumed, and the identifier header
 * is present only when the sub-message flag is false.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_Toast_Promotion_Ans : IMessage {
	public const int nMsgID = 121673338;

	private bool bSubMessageFlag;

	public long nTransactionId;

	public bool isSuccessful;

	public int nResultCode;

	/// <summary>
	/// Starts empty rather than null, so the count and loop in GetLength and Save run even when no
	/// messages were added.
	/// </summary>
	public System.Collections.Generic.List<string> vecResultMessages = new List<string>();

	public int nServiceCode;

	public int nCampaignId;

	public string strPromoDateBegin;

	public string strPromoDateEnd;

	public string strDateBegin;

	public string strDateEnd;

	public string strRewardCode;

	public int nRewardValue;

	public string strMissionKey;

	public int nMissionValue;

	public Cmd_HorseRace_Toast_Promotion_Ans() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Toast_Promotion_Ans.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Toast_Promotion_Ans";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Toast_Promotion_Ans.nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.nTransactionId);
		num += XDR.Translator.Serializer.GetBooleanLength(this.isSuccessful);
		num += XDR.Translator.Serializer.GetIntLength(this.nResultCode);
		// The fixed 4 is the list count; each string then adds its own XDR length, so three
		// strings contribute 4 plus three string lengths.
		num += 4;
		System.Collections.Generic.List<string>.Enumerator enumerator = this.vecResultMessages.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				string current = enumerator.Current;
				num += XDR.Translator.Serializer.GetStringLength(current, string.Empty);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nServiceCode);
		num += XDR.Translator.Serializer.GetIntLength(this.nCampaignId);
		num += XDR.Translator.Serializer.GetStringLength(this.strPromoDateBegin, string.Empty);
		num += XDR.Translator.Serializer.GetStringLength(this.strPromoDateEnd, string.Empty);
		num += XDR.Translator.Serializer.GetStringLength(this.strDateBegin, string.Empty);
		num += XDR.Translator.Serializer.GetStringLength(this.strDateEnd, string.Empty);
		num += XDR.Translator.Serializer.GetStringLength(this.strRewardCode, string.Empty);
		num += XDR.Translator.Serializer.GetIntLength(this.nRewardValue);
		num += XDR.Translator.Serializer.GetStringLength(this.strMissionKey, string.Empty);
		// The last field is folded into the return, so GetLength covers every field Save writes,
		// ending with nMissionValue.
		return num + XDR.Translator.Serializer.GetIntLength(this.nMissionValue);
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Toast_Promotion_Ans.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.nTransactionId);
		XDR.Translator.Serializer.SaveBoolean(stream, this.isSuccessful);
		XDR.Translator.Serializer.SaveInt(stream, this.nResultCode);
		// The count goes out before the strings so Load can size its loop; it is the only value in
		// this record written directly by BinaryWriter instead of through the serializer.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecResultMessages.Count));
		System.Collections.Generic.List<string>.Enumerator enumerator = this.vecResultMessages.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				string current = enumerator.Current;
				XDR.Translator.Serializer.SaveString(stream, current, string.Empty);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		// Everything from here on follows the variable-length list, so its position in the stream
		// depends on how many result strings were written.
		XDR.Translator.Serializer.SaveInt(stream, this.nServiceCode);
		XDR.Translator.Serializer.SaveInt(stream, this.nCampaignId);
		XDR.Translator.Serializer.SaveString(stream, this.strPromoDateBegin, string.Empty);
		XDR.Translator.Serializer.SaveString(stream, this.strPromoDateEnd, string.Empty);
		XDR.Translator.Serializer.SaveString(stream, this.strDateBegin, string.Empty);
		XDR.Translator.Serializer.SaveString(stream, this.strDateEnd, string.Empty);
		XDR.Translator.Serializer.SaveString(stream, this.strRewardCode, string.Empty);
		XDR.Translator.Serializer.SaveInt(stream, this.nRewardValue);
		XDR.Translator.Serializer.SaveString(stream, this.strMissionKey, string.Empty);
		XDR.Translator.Serializer.SaveInt(stream, this.nMissionValue);
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_Toast_Promotion_Ans.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Toast_Promotion_Ans.Load() - Invalid message identifier");
			}
		}
		// Fields are read in the order Save wrote them: long, boolean, int, then the counted list.
		this.nTransactionId = XDR.Translator.Serializer.LoadLong(stream);
		this.isSuccessful = XDR.Translator.Serializer.LoadBoolean(stream);
		this.nResultCode = XDR.Translator.Serializer.LoadInt(stream);
		// The list is cleared first so only this stream's strings remain; a count of zero or less
		// leaves it empty.
		this.vecResultMessages.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			string item = XDR.Translator.Serializer.LoadString(stream, string.Empty);
			this.vecResultMessages.Add(item);
		}
		this.nServiceCode = XDR.Translator.Serializer.LoadInt(stream);
		this.nCampaignId = XDR.Translator.Serializer.LoadInt(stream);
		// The four date values are kept as the strings that were loaded; this code does not parse
		// or check them.
		this.strPromoDateBegin = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.strPromoDateEnd = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.strDateBegin = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.strDateEnd = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.strRewardCode = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.nRewardValue = XDR.Translator.Serializer.LoadInt(stream);
		this.strMissionKey = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.nMissionValue = XDR.Translator.Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
