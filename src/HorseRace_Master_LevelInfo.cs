/*
 * Describes a level entry with its level number, a 64-bit experience value and a final-level flag,
 * serialized in that order. It can stand alone with its identifier header or, with the sub-message
 * flag set, be embedded in another message without one.
 */
using XDR;

public sealed class HorseRace_Master_LevelInfo : IMessage {
	public const int nMsgID = 119452746;

	private bool bSubMessageFlag;

	public int nLevel;

	public long llUserExp;

	public bool bIsFinalLevel;

	public HorseRace_Master_LevelInfo() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return HorseRace_Master_LevelInfo.nMsgID;
	}

	public override string GetName() {
		return "HorseRace_Master_LevelInfo";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(HorseRace_Master_LevelInfo.nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nLevel);
		num += XDR.Translator.Serializer.GetLongLength(this.llUserExp);
		// Each field is paired with the length call for its type (int, long, then boolean),
		// mirroring the order used by Save and Load.
		return num + XDR.Translator.Serializer.GetBooleanLength(this.bIsFinalLevel);
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(HorseRace_Master_LevelInfo.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nLevel);
		XDR.Translator.Serializer.SaveLong(stream, this.llUserExp);
		XDR.Translator.Serializer.SaveBoolean(stream, this.bIsFinalLevel);
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A different leading identifier means the stream does not start with this message, so
			// Load throws before reading any field.
			if(num != HorseRace_Master_LevelInfo.nMsgID) {
				throw new XDRException("HorseRace_Master_LevelInfo.Load() - Invalid message identifier");
			}
		}
		this.nLevel = XDR.Translator.Serializer.LoadInt(stream);
		this.llUserExp = XDR.Translator.Serializer.LoadLong(stream);
		this.bIsFinalLevel = XDR.Translator.Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
