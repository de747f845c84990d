/*
 * Pairs a field-less request with an answer holding a list of HorseRace_PopupInfo messages. Save,
 * Load and GetLength share one layout. First comes the optional big-endian identifier, then a
 * big-endian Int32 count, then each item serialized through Serializer in list order. The
 * sub-message flag removes the identifier from all three methods together, so both ends must set
 * it the same way.
 */
using XDR.Translator;
using System;
using System.Collections.Generic;
using System.IO;

namespace XDR
{
    public sealed class Cmd_HorseRace_PopupInfo_Req : IMessage
    {
        private bool bSubMessageFlag;
        public Cmd_HorseRace_PopupInfo_Req()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 46362154;

        public override int GetID()
        {
            return 46362154;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_PopupInfo_Req";
        }

        /// <summary>
        /// The request has no body, so its length is just the identifier size, or 0 when the flag
        /// is set.
        /// </summary>
        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(46362154);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(46362154));
            }

        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 46362154)
                {
                    // Thrown when the leading four bytes do not hold this request's identifier.
                    // Since the request has no fields, nothing else is read either way.
                    throw new XDRException("Cmd_HorseRace_PopupInfo_Req.Load() - Invalid message identifier");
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

    public sealed class Cmd_HorseRace_PopupInfo_Ans : IMessage
    {
        private bool bSubMessageFlag;
        /// <summary>
        /// Replaced on every Load, because Load clears the list before adding the items it reads.
        /// </summary>
        public List<HorseRace_PopupInfo> vecPopupInfo = new List<HorseRace_PopupInfo>();
        public Cmd_HorseRace_PopupInfo_Ans()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 4234698;

        public override int GetID()
        {
            return 4234698;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_PopupInfo_Ans";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(4234698);
            }

            // Four bytes for the count, matching the Int32 that Save writes. Three items give 4
            // plus the three item lengths reported by Serializer.GetMessageLength.
            nLength += sizeof(int);
            foreach (HorseRace_PopupInfo clItem in this.vecPopupInfo)
            {
                nLength += Serializer.GetMessageLength(clItem);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(4234698));
            }

            // The count is written before the items so Load knows how many to read. The list must
            // not change between GetLength and Save, or the computed length will no longer match
            // the bytes.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecPopupInfo.Count));
            foreach (HorseRace_PopupInfo clItem in this.vecPopupInfo)
            {
                Serializer.SaveMessage(stream, clItem);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 4234698)
                {
                    throw new XDRException("Cmd_HorseRace_PopupInfo_Ans.Load() - Invalid message identifier");
                }
            }

            this.vecPopupInfo.Clear();
            // The count is converted from network order like the identifier. A count of 0 or below
            // adds no items, and a read that fails partway leaves the list partly filled.
            var nArrayCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (var i = 0; i < nArrayCount; i++)
            {
                var clInfo = new HorseRace_PopupInfo();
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
