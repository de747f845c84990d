/*
 * Carries a version and three integer lists describing level rewards. Each list goes on the wire
 * as its own big-endian 4-byte count followed by its elements, in the fixed order levels, types,
 * values, after the optional identifier and the version. GetLength, Save and Load all walk the
 * lists in that order; changing the order in one of them without the others would misalign every
 * field that follows. The counts are independent, so nothing here requires the three lists to have
 * the same length.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_Master_LevelRewardEvent_Sig : IMessage {
	public const int nMsgID = 175982010;

	private bool bSubMessageFlag;

	public int nVersion;

	/// <summary>
	/// vecRewardLevels, vecRewardTypes and vecRewardValues are serialized separately; any pairing
	/// of entries by index is left to the code that fills or reads them.
	/// </summary>
	public System.Collections.Generic.List<int> vecRewardLevels = new List<int>();

	public System.Collections.Generic.List<int> vecRewardTypes = new List<int>();

	public System.Collections.Generic.List<int> vecRewardValues = new List<int>();

	public Cmd_HorseRace_Master_LevelRewardEvent_Sig() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Master_LevelRewardEvent_Sig.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Master_LevelRewardEvent_Sig";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Master_LevelRewardEvent_Sig.nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nVersion);
		// Each of the three lists adds a fixed 4 for its count plus the XDR length of every
		// integer, so lists of sizes 2, 0 and 1 add three 4-byte counts and three integer lengths
		// to the payload.
		num += 4;
		System.Collections.Generic.List<int>.Enumerator enumerator = this.vecRewardLevels.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				int current = enumerator.Current;
				num += XDR.Translator.Serializer.GetIntLength(current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		num += 4;
		System.Collections.Generic.List<int>.Enumerator enumerator2 = this.vecRewardTypes.GetEnumerator();
		try {
			while(enumerator2.MoveNext()) {
				int current2 = enumerator2.Current;
				num += XDR.Translator.Serializer.GetIntLength(current2);
			}
		} finally {
			((System.IDisposable)enumerator2).Dispose();
		}
		num += 4;
		System.Collections.Generic.List<int>.Enumerator enumerator3 = this.vecRewardValues.GetEnumerator();
		try {
			while(enumerator3.MoveNext()) {
				int current3 = enumerator3.Current;
				num += XDR.Translator.Serializer.GetIntLength(current3);
			}
		} finally {
			((System.IDisposable)enumerator3).Dispose();
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Master_LevelRewardEvent_Sig.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
		// The levels block is written completely, count and elements, before the types block
		// begins.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecRewardLevels.Count));
		System.Collections.Generic.List<int>.Enumerator enumerator = this.vecRewardLevels.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				int current = enumerator.Current;
				XDR.Translator.Serializer.SaveInt(stream, current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecRewardTypes.Count));
		System.Collections.Generic.List<int>.Enumerator enumerator2 = this.vecRewardTypes.GetEnumerator();
		try {
			while(enumerator2.MoveNext()) {
				int current2 = enumerator2.Current;
				XDR.Translator.Serializer.SaveInt(stream, current2);
			}
		} finally {
			((System.IDisposable)enumerator2).Dispose();
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecRewardValues.Count));
		System.Collections.Generic.List<int>.Enumerator enumerator3 = this.vecRewardValues.GetEnumerator();
		try {
			while(enumerator3.MoveNext()) {
				int current3 = enumerator3.Current;
				XDR.Translator.Serializer.SaveInt(stream, current3);
			}
		} finally {
			((System.IDisposable)enumerator3).Dispose();
		}
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_Master_LevelRewardEvent_Sig.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Master_LevelRewardEvent_Sig.Load() - Invalid message identifier");
			}
		}
		this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
		this.vecRewardLevels.Clear();
		// Counts are read per list, so a stream with mismatched counts still loads; a negative
		// count reads nothing and leaves that list empty.
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			int item = XDR.Translator.Serializer.LoadInt(stream);
			this.vecRewardLevels.Add(item);
		}
		this.vecRewardTypes.Clear();
		int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int j = 0; j < num3; j++) {
			int item2 = XDR.Translator.Serializer.LoadInt(stream);
			this.vecRewardTypes.Add(item2);
		}
		// Each list is cleared just before its own block is read, so an exception in an earlier
		// block leaves the later lists still holding their previous contents.
		this.vecRewardValues.Clear();
		int num4 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int k = 0; k < num4; k++) {
			int item3 = XDR.Translator.Serializer.LoadInt(stream);
			this.vecRewardValues.Add(item3);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
