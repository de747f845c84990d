/*
 * Carries one jockey's data and moves it to and from a binary stream, using the same header and
 * field-order scheme as the other messages here. GetLength, Save and Load handle the fields in
 * declaration order. The optional identifier header comes first, and its presence is controlled by
 * the sub-message flag, which both sides must set alike.
 */
using System.IO;
using System.Net;
using XDR.Translator;

namespace XDR
{
    public sealed class HorseRace_SIM_JockeyInfo : IMessage
    {
        /// <summary>
        /// Checked by Load against the first four bytes when the flag is clear.
        /// </summary>
        public const int nMsgID = 252376506;

        private bool bSubMessageFlag;
        public int nJockeySeq; //로스터
        /// <summary>
        /// Fixed 30-element buffer created with the object. Load fills it in place instead of
        /// replacing it.
        /// </summary>
        public sbyte[] szName = new sbyte[30]; //USERNAMELENGTH 30순위
        public sbyte cSex; //순위
        public int nAge; //순위
        public float fWeight; //순위
        public int nStyle; //순위
        public int nAbility; //순위
        public int nRank1Count; //기수   기수랭킹집계
        public int nRank2Count; //기수   기수랭킹집계
        public int nRank3Count; //기수   기수랭킹집계
        public int nRaceApplyCount; //기수   기수랭킹집계
        /// <summary>
        /// The only boolean field, so it uses the Boolean variants in all three methods.
        /// </summary>
        public bool bUseRightHand; //기수   기수전적  쿼리할때 사용안하는 값임.
        /// <summary>
        /// The trailing string, written and read last, after all fixed fields.
        /// </summary>
        public string strDressCode; //기수 마정보 스타일링 값.

        public HorseRace_SIM_JockeyInfo()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return ("HorseRace_SIM_JockeyInfo");
        }

        /// <summary>
        /// Adds up the field sizes in Save's order. The header counts only when the flag is clear,
        /// and the string's share depends on its current value.
        /// </summary>
        public override int GetLength()
        {
            int nSize = 0;

            if (!this.bSubMessageFlag) nSize += Serializer.GetIntLength(nMsgID);
            nSize += Serializer.GetIntLength(nJockeySeq);
            nSize += Serializer.GetSByteLength(szName);
            nSize += Serializer.GetSByteLength(cSex);
            nSize += Serializer.GetIntLength(nAge);
            nSize += Serializer.GetFloatLength(fWeight);
            nSize += Serializer.GetIntLength(nStyle);
            nSize += Serializer.GetIntLength(nAbility);
            nSize += Serializer.GetIntLength(nRank1Count);
            nSize += Serializer.GetIntLength(nRank2Count);
            nSize += Serializer.GetIntLength(nRank3Count);
            nSize += Serializer.GetIntLength(nRaceApplyCount);
            nSize += Serializer.GetBooleanLength(bUseRightHand);
            nSize += Serializer.GetStringLength(strDressCode, string.Empty);
            return (nSize);
        }

        public override void Save(BinaryWriter stream)
        {
            // Writes the identifier as big-endian bytes through BinaryWriter, outside Serializer.
            // Load undoes the swap with NetworkToHostOrder.
            if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            Serializer.SaveInt(stream, nJockeySeq);
            Serializer.SaveSByte(stream, szName);
            Serializer.SaveSByte(stream, cSex);
            Serializer.SaveInt(stream, nAge);
            Serializer.SaveFloat(stream, fWeight);
            Serializer.SaveInt(stream, nStyle);
            Serializer.SaveInt(stream, nAbility);
            Serializer.SaveInt(stream, nRank1Count);
            Serializer.SaveInt(stream, nRank2Count);
            Serializer.SaveInt(stream, nRank3Count);
            Serializer.SaveInt(stream, nRaceApplyCount);
            // The order here must match GetLength and Load exactly: the boolean before the string.
            Serializer.SaveBoolean(stream, bUseRightHand);
            Serializer.SaveString(stream, strDressCode, string.Empty);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                // Consumes four bytes and throws XDRException on any other identifier, before any
                // field is assigned.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != nMsgID) throw new XDRException("HorseRace_SIM_JockeyInfo.Load() - Invalid message identifier");
            }
            nJockeySeq = Serializer.LoadInt(stream);
            // The buffer is passed in rather than reassigned, so szName keeps its original array
            // instance.
            Serializer.LoadSByte(stream, this.szName);
            cSex = Serializer.LoadSByte(stream);
            nAge = Serializer.LoadInt(stream);
            fWeight = Serializer.LoadFloat(stream);
            nStyle = Serializer.LoadInt(stream);
            nAbility = Serializer.LoadInt(stream);
            nRank1Count = Serializer.LoadInt(stream);
            nRank2Count = Serializer.LoadInt(stream);
            nRank3Count = Serializer.LoadInt(stream);
            nRaceApplyCount = Serializer.LoadInt(stream);
            bUseRightHand = Serializer.LoadBoolean(stream);
            strDressCode = Serializer.LoadString(stream, string.Empty);
        }

        /// <summary>
        /// Only toggles whether the header is written, counted and expected; the field layout does
        /// not change.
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
