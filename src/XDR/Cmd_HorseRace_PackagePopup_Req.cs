/*
 * Pairs a request that carries no fields with an answer that carries a list of
 * HorseRace_PackagePopupInfo messages. The request serializes to nothing but its optional
 * big-endian identifier. The answer writes a four-byte big-endian count followed by each item in
 * list order, and its Load rebuilds the list from that count. Both classes use the same
 * sub-message convention: when the flag is set, the identifier is not counted, not written and not
 * expected.
 */
using XDR.Translator;
using System;
using System.Collections.Generic;
using System.IO;

namespace XDR
{
    public sealed class Cmd_HorseRace_PackagePopup_Req : IMessage
    {
        private bool bSubMessageFlag;
        public Cmd_HorseRace_PackagePopup_Req()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 24656074;

        public override int GetID()
        {
            return 24656074;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_PackagePopup_Req";
        }

        /// <summary>
        /// With the flag set, this returns 0 and Save writes nothing, so the request only means
        /// something as a standalone message with its header.
        /// </summary>
        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(24656074);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(24656074));
            }

        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 24656074)
                {
                    // A mismatch means the bytes belong to another message type or were written
                    // with a different flag setting.
                    throw new XDRException("Cmd_HorseRace_PackagePopup_Req.Load() - Invalid message identifier");
                }
            }

        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }
    }

    public sealed class Cmd_HorseRace_PackagePopup_Ans : IMessage
    {
        private bool bSubMessageFlag;
        /// <summary>
        /// Load clears this list before reading, so loading into a reused instance replaces the
        /// earlier items instead of appending to them.
        /// </summary>
        public List<HorseRace_PackagePopupInfo> vecPopupInfo = new List<HorseRace_PackagePopupInfo>();
        public Cmd_HorseRace_PackagePopup_Ans()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 174520538;

        public override int GetID()
        {
            return 174520538;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_PackagePopup_Ans";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(174520538);
            }

            // The count is written directly through BinaryWriter as an Int32, so sizeof(int), 4
            // bytes, is its exact size. With two items the body is 4 plus both item lengths; an
            // empty list still costs 4.
            nLength += sizeof(int);
            foreach (HorseRace_PackagePopupInfo clItem in this.vecPopupInfo)
            {
                nLength += Serializer.GetMessageLength(clItem);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(174520538));
            }

            stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecPopupInfo.Count));
            foreach (HorseRace_PackagePopupInfo clItem in this.vecPopupInfo)
            {
                Serializer.SaveMessage(stream, clItem);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 174520538)
                {
                    throw new XDRException("Cmd_HorseRace_PackagePopup_Ans.Load() - Invalid message identifier");
                }
            }

            this.vecPopupInfo.Clear();
            // A zero or negative count runs the loop no times and leaves the list empty. Each item
            // is created fresh and filled by Serializer before it is added, so no item shares
            // state with another.
            var nArrayCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (var i = 0; i < nArrayCount; i++)
            {
                var clInfo = new HorseRace_PackagePopupInfo();
                Serializer.LoadMessage(stream, clInfo);
                this.vecPopupInfo.Add(clInfo);
            }
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }
    }
}
