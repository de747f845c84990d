/*
 * Carries a single error code as a wire message. GetLength predicts the byte count that Save
 * writes, and Load reads the fields back in the same order. Unless marked as a sub-message, the
 * payload is preceded by the message identifier in big-endian order, and Load throws if the
 * stream's leading identifier differs.
 */
using XDR;

public sealed class Cmd_HorseRace_MasterVerifyList_Ans : IMessage {
	public const int nMsgID = 66494826;

	private bool bSubMessageFlag;

	public int nErrorCode;

	public Cmd_HorseRace_MasterVerifyList_Ans() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_MasterVerifyList_Ans.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_MasterVerifyList_Ans";
	}

	public override int GetLength() {
		int num = 0;
		// Sub-messages omit the identifier, so GetLength, Save and Load must all see the same flag
		// value or the byte counts and positions disagree.
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_MasterVerifyList_Ans.nMsgID);
		}
		return num + XDR.Translator.Serializer.GetIntLength(this.nErrorCode);
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_MasterVerifyList_Ans.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nErrorCode);
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_MasterVerifyList_Ans.nMsgID) {
				throw new XDRException("Cmd_HorseRace_MasterVerifyList_Ans.Load() - Invalid message identifier");
			}
		}
		this.nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
