/*
 * Carries two horse numbers followed by a set of boolean flags, and serializes them to and from a
 * binary stream. GetLength, Save and Load follow the same field order, after an optional
 * identifier header. The sub-message flag turns that header on or off, and both sides must use the
 * same setting. The flags are written in a fixed interleaved order: W, Q, OE and HL go out as
 * set-1/set-2 pairs, but the three P flags of set 1 all come before those of set 2.
 */
using System.IO;
using System.Net;
using XDR.Translator;

namespace XDR
{
    public sealed class HorseRace_SIM_SubRaceInfo : IMessage
    {
        /// <summary>
        /// Compared by Load with the first four bytes of the stream whenever the flag is clear.
        /// </summary>
        public const int nMsgID = 123486810;

        private bool bSubMessageFlag;
        /// <summary>
        /// The two ints come first on the wire, ahead of all the boolean flags.
        /// </summary>
        public int nOEWinHorseNo; //OddEvanAccept 서버.XDR.Message.HorseRace_SIM_SubRace 의 OEWinHorseNo
        public int nHLWinHorseNo; //HighLowAccept 서버.XDR.Message.HorseRace_SIM_SubRace 의 OEWinHorseNo
        /// <summary>
        /// Fourteen boolean fields follow. Their wire order is set by the calls in Save and Load,
        /// not by any grouping in their names.
        /// </summary>
        public bool bIsCombiWinSet1_W; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult0
        public bool bIsCombiWinSet2_W; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult0
        public bool bIsCombiWinSet1_P1; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet1_P2; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet1_P3; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet2_P1; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet2_P2; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet2_P3; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult1, 2, 3의 boolean and
        public bool bIsCombiWinSet1_Q; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult4, 5, 6의 boolean and
        public bool bIsCombiWinSet2_Q; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult4, 5, 6의 boolean and
        public bool bIsCombiWinSet1_OE; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult7, 8, 9, 10의 boolean and
        public bool bIsCombiWinSet2_OE; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult7, 8, 9, 10의 boolean and
        public bool bIsCombiWinSet1_HL; //서버.XDR.Message.HorseRace_SIM_SubRace 의 1SetConditionResult11, 12, 13, 14의 boolean and
        public bool bIsCombiWinSet2_HL; //서버.XDR.Message.HorseRace_SIM_SubRace 의 2SetConditionResult11, 12, 13, 14의 boolean and

        public HorseRace_SIM_SubRaceInfo()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return ("HorseRace_SIM_SubRaceInfo");
        }

        /// <summary>
        /// Counts the two ints and each boolean, plus the header when the flag is clear. The method
        /// has no variable-length fields, so any two instances with the same flag return the same
        /// size.
        /// </summary>
        public override int GetLength()
        {
            int nSize = 0;

            // Setting the flag lowers the total by exactly GetIntLength(nMsgID), because the
            // header term is then skipped.
            if (!this.bSubMessageFlag) nSize += Serializer.GetIntLength(nMsgID);
            nSize += Serializer.GetIntLength(nOEWinHorseNo);
            nSize += Serializer.GetIntLength(nHLWinHorseNo);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_W);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_W);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_P1);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_P2);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_P3);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_P1);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_P2);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_P3);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_Q);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_Q);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_OE);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_OE);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet1_HL);
            nSize += Serializer.GetBooleanLength(bIsCombiWinSet2_HL);
            return (nSize);
        }

        /// <summary>
        /// Writes the header if required, then the two ints, then the flags in the order below.
        /// Load must mirror this order exactly.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            // The identifier is written through BinaryWriter after HostToNetworkOrder, so it goes
            // out big-endian, and Load reverses that.
            if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            Serializer.SaveInt(stream, nOEWinHorseNo);
            Serializer.SaveInt(stream, nHLWinHorseNo);
            // W goes out as the set-1/set-2 pair first, before any P flag.
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_W);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_W);
            // All three set-1 P flags are written before the three set-2 ones, unlike the paired
            // W, Q, OE and HL flags.
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_P1);
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_P2);
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_P3);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_P1);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_P2);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_P3);
            // From Q onward, each kind again goes out as a set-1/set-2 pair: Q, then OE, then HL.
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_Q);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_Q);
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_OE);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_OE);
            Serializer.SaveBoolean(stream, bIsCombiWinSet1_HL);
            Serializer.SaveBoolean(stream, bIsCombiWinSet2_HL);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                // Four bytes are consumed here. A mismatch throws before any field is assigned, so
                // the previous values remain.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID) throw new XDRException("HorseRace_SIM_SubRaceInfo.Load() - Invalid message identifier");
            }
            nOEWinHorseNo = Serializer.LoadInt(stream);
            nHLWinHorseNo = Serializer.LoadInt(stream);
            // Reads the flags in Save's order; swapping any two assignments swaps those values on
            // every load.
            bIsCombiWinSet1_W = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_W = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_P1 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_P2 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_P3 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_P1 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_P2 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_P3 = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_Q = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_Q = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_OE = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_OE = Serializer.LoadBoolean(stream);
            bIsCombiWinSet1_HL = Serializer.LoadBoolean(stream);
            bIsCombiWinSet2_HL = Serializer.LoadBoolean(stream);
        }

        /// <summary>
        /// This setting decides whether Save writes the leading identifier and whether Load expects
        /// it, so it must be the same on both sides.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return (bSubMessageFlag);
        }
    }
}
