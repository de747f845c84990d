/*
 * Serializes a version number and two lists of nested mission messages, one daily and one world,
 * which share the same element type. The wire layout is the optional big-endian identifier, the
 * version, the daily count and elements, then the world count and elements; GetLength, Save and
 * Load must each follow this order. Because both lists hold the same type, swapping the two blocks
 * would still parse but would put missions in the wrong list.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_Master_Mission_Sig : IMessage {
	public const int nMsgID = 199050762;

	private bool bSubMessageFlag;

	public int nVersion;

	/// <summary>
	/// Both lists start empty rather than null, so Save and GetLength work on a freshly constructed
	/// message.
	/// </summary>
	public System.Collections.Generic.List<HorseRace_MissionMastInfo> vecDailyMissionInfo = new List<HorseRace_MissionMastInfo>();

	public System.Collections.Generic.List<HorseRace_MissionMastInfo> vecWorldMissionInfo = new List<HorseRace_MissionMastInfo>();

	public Cmd_HorseRace_Master_Mission_Sig() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Master_Mission_Sig.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Master_Mission_Sig";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Master_Mission_Sig.nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nVersion);
		// 4 bytes for the daily count, which is written as a raw Int32, then each daily mission's
		// message length.
		num += 4;
		System.Collections.Generic.List<HorseRace_MissionMastInfo>.Enumerator enumerator = this.vecDailyMissionInfo.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				IMessage current = enumerator.Current;
				num += XDR.Translator.Serializer.GetMessageLength(current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		// A second fixed 4 covers the world count; with no missions at all, the two lists still
		// add 8 bytes.
		num += 4;
		System.Collections.Generic.List<HorseRace_MissionMastInfo>.Enumerator enumerator2 = this.vecWorldMissionInfo.GetEnumerator();
		try {
			while(enumerator2.MoveNext()) {
				IMessage current2 = enumerator2.Current;
				num += XDR.Translator.Serializer.GetMessageLength(current2);
			}
		} finally {
			((System.IDisposable)enumerator2).Dispose();
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Master_Mission_Sig.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecDailyMissionInfo.Count));
		System.Collections.Generic.List<HorseRace_MissionMastInfo>.Enumerator enumerator = this.vecDailyMissionInfo.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				IMessage current = enumerator.Current;
				XDR.Translator.Serializer.SaveMessage(stream, current);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		// The world block follows immediately after the last daily element with no separator, so
		// Load relies on the daily count to know where that block ends.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecWorldMissionInfo.Count));
		System.Collections.Generic.List<HorseRace_MissionMastInfo>.Enumerator enumerator2 = this.vecWorldMissionInfo.GetEnumerator();
		try {
			while(enumerator2.MoveNext()) {
				IMessage current2 = enumerator2.Current;
				XDR.Translator.Serializer.SaveMessage(stream, current2);
			}
		} finally {
			((System.IDisposable)enumerator2).Dispose();
		}
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_Master_Mission_Sig.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Master_Mission_Sig.Load() - Invalid message identifier");
			}
		}
		this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
		// Clearing before reading keeps a reused instance from mixing old and new missions.
		this.vecDailyMissionInfo.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			HorseRace_MissionMastInfo horseRace_MissionMastInfo = new HorseRace_MissionMastInfo();
			XDR.Translator.Serializer.LoadMessage(stream, horseRace_MissionMastInfo);
			this.vecDailyMissionInfo.Add(horseRace_MissionMastInfo);
		}
		this.vecWorldMissionInfo.Clear();
		int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int j = 0; j < num3; j++) {
			// A new object is created for each element so every list entry is a separate instance.
			HorseRace_MissionMastInfo horseRace_MissionMastInfo2 = new HorseRace_MissionMastInfo();
			XDR.Translator.Serializer.LoadMessage(stream, horseRace_MissionMastInfo2);
			this.vecWorldMissionInfo.Add(horseRace_MissionMastInfo2);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
