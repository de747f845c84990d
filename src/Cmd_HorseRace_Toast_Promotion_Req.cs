/*
 * Carries a promotion request made of a transaction id, a mission key string and a mission value.
 * Save writes the optional big-endian identifier and then the three fields in that order. Load
 * checks the identifier and reads the fields back in the same order, and GetLength sums their
 * serialized sizes.
 */
using XDR;

public sealed class Cmd_HorseRace_Toast_Promotion_Req : IMessage {
	public const int nMsgID = 28966122;

	private bool bSubMessageFlag;

	public long nTransactionId;

	public string strMissionKey;

	/// <summary>
	/// Declared as a long and written with SaveLong and read with LoadLong, whereas nMissionValue
	/// in Cmd_HorseRace_Toast_Promotion_Ans is an int serialized with SaveInt.
	/// </summary>
	public long nMissionValue;

	public Cmd_HorseRace_Toast_Promotion_Req() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Toast_Promotion_Req.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Toast_Promotion_Req";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Toast_Promotion_Req.nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.nTransactionId);
		num += XDR.Translator.Serializer.GetStringLength(this.strMissionKey, string.Empty);
		// GetLength uses GetLongLength for both long fields so it matches the two SaveLong calls.
		return num + XDR.Translator.Serializer.GetLongLength(this.nMissionValue);
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Toast_Promotion_Req.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.nTransactionId);
		XDR.Translator.Serializer.SaveString(stream, this.strMissionKey, string.Empty);
		XDR.Translator.Serializer.SaveLong(stream, this.nMissionValue);
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_Toast_Promotion_Req.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Toast_Promotion_Req.Load() - Invalid message identifier");
			}
		}
		this.nTransactionId = XDR.Translator.Serializer.LoadLong(stream);
		this.strMissionKey = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		this.nMissionValue = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
