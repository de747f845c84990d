/*
 * Defines five signal messages that convert to and from a byte stream: three carry only a begin
 * time and an end time as longs, one adds a string after them, and one wraps a single
 * HorseRace_SeasonInfo message. Each class follows the same pattern. GetLength adds up the sizes
 * that Save will write, Save writes an optional big-endian message identifier followed by the
 * fields, and Load checks that identifier and then reads the fields in the same order. A private
 * sub-message flag, changed only through SetSubMessageFlag, removes the identifier from all three
 * methods at once. Writer and reader must therefore agree on the flag for the bytes to line up.
 */
using XDR.Translator;
using System.IO;

namespace XDR
{
    public sealed class Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig : IMessage
    {
        /// <summary>
        /// When true, GetLength, Save and Load all leave out the identifier header. It starts
        /// false, so a new instance reads and writes a standalone message that has its header.
        /// </summary>
        private bool bSubMessageFlag;
        /// <summary>
        /// The begin time is written and read before the end time. Swapping the Save lines or the
        /// Load lines would exchange the two values on the other side.
        /// </summary>
        public long tmBeginDate;
        public long tmEndDate;
        public Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig()
        {
            this.bSubMessageFlag = false;
        }

        /// <summary>
        /// The same value appears as a literal in GetID, GetLength, Save and Load. Changing the
        /// identifier means changing all five places in this class.
        /// </summary>
        public const int nMsgID = 110066858;

        public override int GetID()
        {
            return 110066858;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig";
        }

        /// <summary>
        /// Must mirror Save step for step: each field adds its serialized size, and the identifier
        /// is counted only when Save would write it.
        /// </summary>
        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(110066858);
            }

            nLength += Serializer.GetLongLength(this.tmBeginDate);
            nLength += Serializer.GetLongLength(this.tmEndDate);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                // HostToNetworkOrder puts the identifier in big-endian byte order, so the four
                // bytes BinaryWriter writes are the same on any host. Load undoes this with
                // NetworkToHostOrder.
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(110066858));
            }

            Serializer.SaveLong(stream, this.tmBeginDate);
            Serializer.SaveLong(stream, this.tmEndDate);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                // Reads the four header bytes and converts them back to host order before
                // comparing. If the flag here differs from the one used in Save, this either reads
                // the first field's bytes as an identifier or leaves the header unread, and every
                // field comes out shifted.
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 110066858)
                {
                    // Thrown before any field is assigned, so an instance that fails here keeps
                    // the values it had before the call.
                    throw new XDRException("Cmd_HorseRace_FriendInvitationReward_EventPopup_Sig.Load() - Invalid message identifier");
                }
            }

            // Fields load in the order Save wrote them. If a later read fails, the fields already
            // read keep their new values.
            this.tmBeginDate = Serializer.LoadLong(stream);
            this.tmEndDate = Serializer.LoadLong(stream);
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

    /// <summary>
    /// Same layout as the friend-invitation signal, two longs after the header, but with its own
    /// identifier. A reader can tell the two apart only by that header, which a sub-message
    /// instance does not carry.
    /// </summary>
    public sealed class Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig : IMessage
    {
        private bool bSubMessageFlag;
        public long tmBeginDate;
        public long tmEndDate;
        public Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 9607434;

        public override int GetID()
        {
            return 9607434;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(9607434);
            }

            nLength += Serializer.GetLongLength(this.tmBeginDate);
            nLength += Serializer.GetLongLength(this.tmEndDate);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(9607434));
            }

            Serializer.SaveLong(stream, this.tmBeginDate);
            Serializer.SaveLong(stream, this.tmEndDate);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 9607434)
                {
                    throw new XDRException("Cmd_HorseRace_ConnectionTimeReward_EventPopup_Sig.Load() - Invalid message identifier");
                }
            }

            this.tmBeginDate = Serializer.LoadLong(stream);
            this.tmEndDate = Serializer.LoadLong(stream);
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

    /// <summary>
    /// A third class with the begin/end layout; only its identifier differs from the two before it.
    /// </summary>
    public sealed class Cmd_HorseRace_FirstPurchaseReward_EventPopup_Sig : IMessage
    {
        private bool bSubMessageFlag;
        public long tmBeginDate;
        public long tmEndDate;
        public Cmd_HorseRace_FirstPurchaseReward_EventPopup_Sig()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 233233338;

        public override int GetID()
        {
            return 233233338;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_FirstPurchaseReward_EventPopup_Sig";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(233233338);
            }

            nLength += Serializer.GetLongLength(this.tmBeginDate);
            nLength += Serializer.GetLongLength(this.tmEndDate);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(233233338));
            }

            Serializer.SaveLong(stream, this.tmBeginDate);
            Serializer.SaveLong(stream, this.tmEndDate);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 233233338)
                {
                    throw new XDRException("Cmd_HorseRace_FirstPurchaseReward_EventPopup_Sig.Load() - Invalid message identifier");
                }
            }

            this.tmBeginDate = Serializer.LoadLong(stream);
            this.tmEndDate = Serializer.LoadLong(stream);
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

    /// <summary>
    /// Extends the begin/end layout with a string written last. The string's serialized size is the
    /// only part of this message's length that varies with content.
    /// </summary>
    public sealed class Cmd_HorseRace_WebCustomReward1_EventPopup_Sig : IMessage
    {
        private bool bSubMessageFlag;
        public long tmBeginDate;
        public long tmEndDate;
        public string strWebURL;
        public Cmd_HorseRace_WebCustomReward1_EventPopup_Sig()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 140304714;

        public override int GetID()
        {
            return 140304714;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_WebCustomReward1_EventPopup_Sig";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(140304714);
            }

            nLength += Serializer.GetLongLength(this.tmBeginDate);
            nLength += Serializer.GetLongLength(this.tmEndDate);
            // The result depends on the current strWebURL, so GetLength has to run after the URL
            // is set for it to match what Save writes.
            nLength += Serializer.GetStringLength(this.strWebURL, string.Empty);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(140304714));
            }

            Serializer.SaveLong(stream, this.tmBeginDate);
            Serializer.SaveLong(stream, this.tmEndDate);
            Serializer.SaveString(stream, this.strWebURL, string.Empty);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 140304714)
                {
                    throw new XDRException("Cmd_HorseRace_WebCustomReward1_EventPopup_Sig.Load() - Invalid message identifier");
                }
            }

            this.tmBeginDate = Serializer.LoadLong(stream);
            this.tmEndDate = Serializer.LoadLong(stream);
            // Uses the same second argument as the GetLength and Save calls. Keeping the three
            // calls matched keeps the read consistent with what was written.
            this.strWebURL = Serializer.LoadString(stream, string.Empty);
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

    public sealed class Cmd_HorseRace_SeasonChange_Sig : IMessage
    {
        private bool bSubMessageFlag;
        /// <summary>
        /// Load passes this object to Serializer.LoadMessage and never reassigns the field. The
        /// instance created here is therefore the one that receives the loaded data.
        /// </summary>
        public HorseRace_SeasonInfo CurrentSeasonInfo = new HorseRace_SeasonInfo();
        public Cmd_HorseRace_SeasonChange_Sig()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 162817674;

        public override int GetID()
        {
            return 162817674;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_SeasonChange_Sig";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(162817674);
            }

            // The nested message's size is delegated to Serializer.GetMessageLength, in step with
            // SaveMessage in Save and LoadMessage in Load.
            nLength += Serializer.GetMessageLength(this.CurrentSeasonInfo);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(162817674));
            }

            Serializer.SaveMessage(stream, this.CurrentSeasonInfo);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 162817674)
                {
                    throw new XDRException("Cmd_HorseRace_SeasonChange_Sig.Load() - Invalid message identifier");
                }
            }

            Serializer.LoadMessage(stream, this.CurrentSeasonInfo);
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
