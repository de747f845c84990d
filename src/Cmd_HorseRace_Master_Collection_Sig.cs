/*
 * Carries a version number and a list of nested collection-item messages across the wire.
 * GetLength totals the optional identifier, the version, a 4-byte count and every item's message
 * length. Save writes those pieces in that order, with the identifier and count in big-endian.
 * Load reads them back and rejects a mismatched identifier when the message is not a sub-message.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_Master_Collection_Sig : IMessage {
	public const int nMsgID = 179941114;

	private bool bSubMessageFlag;

	public int nVersion;

	public System.Collections.Generic.List<HorseRace_CollectionItem> vecCollectionItemList = new List<HorseRace_CollectionItem>();

	public Cmd_HorseRace_Master_Collection_Sig() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Master_Collection_Sig.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Master_Collection_Sig";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Master_Collection_Sig.nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nVersion);
		// The 4 matches the raw Int32 count that Save writes; an empty list still contributes
		// these 4 bytes, so an empty collection is the header plus the version plus 4.
		num += 4;
		System.Collections.Generic.List<HorseRace_CollectionItem>.Enumerator enumerator = this.vecCollectionItemList.GetEnumerator();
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
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Master_Collection_Sig.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
		// HostToNetworkOrder makes the count big-endian, and Load undoes it with
		// NetworkToHostOrder.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecCollectionItemList.Count));
		System.Collections.Generic.List<HorseRace_CollectionItem>.Enumerator enumerator = this.vecCollectionItemList.GetEnumerator();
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
			if(num != Cmd_HorseRace_Master_Collection_Sig.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Master_Collection_Sig.Load() - Invalid message identifier");
			}
		}
		this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
		// Load replaces rather than merges: existing items are dropped, then one fresh
		// HorseRace_CollectionItem is created and filled for each counted entry.
		this.vecCollectionItemList.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			HorseRace_CollectionItem horseRace_CollectionItem = new HorseRace_CollectionItem();
			XDR.Translator.Serializer.LoadMessage(stream, horseRace_CollectionItem);
			this.vecCollectionItemList.Add(horseRace_CollectionItem);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
