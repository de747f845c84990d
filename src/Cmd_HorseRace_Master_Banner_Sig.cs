/*
 * Serializes a signal carrying a version number, a download URL string and a string-keyed map of
 * nested banner messages. Save emits the optional big-endian identifier, the version, the URL, a
 * big-endian pair count, and then each key followed by its value. Load consumes the same sequence
 * and GetLength adds up the same parts. Map entries go out in the dictionary's enumeration order,
 * and that order is carried implicitly by the wire format.
 */
using System.Collections.Generic;
using XDR;

public sealed class Cmd_HorseRace_Master_Banner_Sig : IMessage {
	public const int nMsgID = 182900506;

	private bool bSubMessageFlag;

	public int nVersion;

	public string strDownloadURL;

	public System.Collections.Generic.Dictionary<string, HorseRace_BannerInfo> mapBannerInfo = new Dictionary<string, HorseRace_BannerInfo>();

	public Cmd_HorseRace_Master_Banner_Sig() {
		this.bSubMessageFlag = false;
	}

	public override int GetID() {
		return Cmd_HorseRace_Master_Banner_Sig.nMsgID;
	}

	public override string GetName() {
		return "Cmd_HorseRace_Master_Banner_Sig";
	}

	public override int GetLength() {
		int num = 0;
		if(!this.bSubMessageFlag) {
			num += XDR.Translator.Serializer.GetIntLength(Cmd_HorseRace_Master_Banner_Sig.nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.nVersion);
		num += XDR.Translator.Serializer.GetStringLength(this.strDownloadURL, string.Empty);
		// A fixed 4 bytes covers the pair count that Save writes through BinaryWriter.Write(int);
		// each pair then adds its key's string length plus its value's message length.
		num += 4;
		System.Collections.Generic.Dictionary<string, HorseRace_BannerInfo>.Enumerator enumerator = this.mapBannerInfo.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				System.Collections.Generic.KeyValuePair<string, HorseRace_BannerInfo> current = enumerator.Current;
				num += XDR.Translator.Serializer.GetStringLength(current.Key, string.Empty);
				num += XDR.Translator.Serializer.GetMessageLength(current.Value);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		if(!this.bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(Cmd_HorseRace_Master_Banner_Sig.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.nVersion);
		XDR.Translator.Serializer.SaveString(stream, this.strDownloadURL, string.Empty);
		// The count precedes the pairs so Load knows how many key/value records to read.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.mapBannerInfo.Count));
		System.Collections.Generic.Dictionary<string, HorseRace_BannerInfo>.Enumerator enumerator = this.mapBannerInfo.GetEnumerator();
		try {
			while(enumerator.MoveNext()) {
				System.Collections.Generic.KeyValuePair<string, HorseRace_BannerInfo> current = enumerator.Current;
				XDR.Translator.Serializer.SaveString(stream, current.Key, string.Empty);
				XDR.Translator.Serializer.SaveMessage(stream, current.Value);
			}
		} finally {
			((System.IDisposable)enumerator).Dispose();
		}
	}

	public override void Load(System.IO.BinaryReader stream) {
		if(!this.bSubMessageFlag) {
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(num != Cmd_HorseRace_Master_Banner_Sig.nMsgID) {
				throw new XDRException("Cmd_HorseRace_Master_Banner_Sig.Load() - Invalid message identifier");
			}
		}
		this.nVersion = XDR.Translator.Serializer.LoadInt(stream);
		this.strDownloadURL = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		// The map is cleared before reading so that entries from an earlier Load, or ones set
		// before it, do not survive.
		this.mapBannerInfo.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < num2; i++) {
			string key = XDR.Translator.Serializer.LoadString(stream, string.Empty);
			HorseRace_BannerInfo horseRace_BannerInfo = new HorseRace_BannerInfo();
			XDR.Translator.Serializer.LoadMessage(stream, horseRace_BannerInfo);
			// Dictionary.Add throws ArgumentException if the stream repeats a key, so a payload
			// with duplicate keys fails partway through loading, with the map holding only the
			// earlier entries.
			this.mapBannerInfo.Add(key, horseRace_BannerInfo);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return this.bSubMessageFlag;
	}
}
