/*
 * Builds and parses a request carrying an OS name string and a list of nested verify-info
 * messages. Save writes the optional big-endian message identifier, then the string, then a
 * big-endian element count, then each element. Load reads them back in exactly that order, and
 * GetLength sums the same pieces so a caller can size a buffer before saving. The sub-message flag
 * decides whether the identifier is present and must match on the writing and reading sides.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_MasterVerifyList_Req : IMessage {
	public const int nMsgID = 164688362;

	private bool bSubMessageFlag;

	public string strOSName;

	public System.Collections.Generic.List<HorseRace_MasterVerifyInfo> vecClientMasterList = new List<HorseRace_MasterVerifyInfo>();

	public Cmd_HorseRace_MasterVerifyList_Req() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_MasterVerifyList_Req.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_MasterVerifyList_Req";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_MasterVerifyList_Req.nMsgID);
		}
		num += XDR.Translator.Serializer.GetStringLength(this.strOSName, string.Empty);
		// The list count is written as a raw 4-byte Int32 in Save, hence the fixed 4 rather than
		// an XDR length call; with two elements the total is the header, the string length, 4, and
		// both element lengths.
		num += 4;
		System.Collections.Generic.List<HorseRace_MasterVerifyInfo>.Enumerator enumerator = this.vecClientMasterList.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				IMessage current = enumerator.Current;
				num += XDR.Translator.Serializer.GetMessageLength(current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_MasterVerifyList_Req.nMsgID));
		}
		// Passes the same string.Empty second argument as GetStringLength and LoadString, keeping
		// the three calls aligned.
		XDR.Translator.Serializer.SaveString(stream, this.strOSName, string.Empty);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecClientMasterList.Count));
		System.Collections.Generic.List<HorseRace_MasterVerifyInfo>.Enumerator enumerator = this.vecClientMasterList.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				IMessage current = enumerator.Current;
				XDR.Translator.Serializer.SaveMessage(stream, current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_MasterVerifyList_Req.nMsgID) {
				throw new XDRException("Cmd_HorseRace_MasterVerifyList_Req.Load() - Invalid message identifier");
			}
		}
		this.strOSName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		// Clearing first means a reused instance holds only the elements from this stream rather
		// than appending them to older ones.
		this.vecClientMasterList.Clear();
		// A zero or negative count leaves the list empty because the loop body never runs.
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			HorseRace_MasterVerifyInfo horseRace_MasterVerifyInfo = new HorseRace_MasterVerifyInfo();
			XDR.Translator.Serializer.LoadMessage(stream, horseRace_MasterVerifyInfo);
			this.vecClientMasterList.Add(horseRace_MasterVerifyInfo);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
