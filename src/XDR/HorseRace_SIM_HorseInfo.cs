/*
 * Holds one horse's data as a fixed sequence of ints, floats, longs, sbyte buffers and one
 * trailing string, and converts it to and from a binary stream. GetLength, Save and Load all walk
 * the fields in declaration order, so the byte count, the writer and the reader stay in step.
 * Unless the sub-message flag is set, each of the three also handles a leading message identifier.
 * Save writes that identifier itself in network byte order, and Load checks it before reading any
 * field. The flag must be set the same way on the writing and the reading side, because it decides
 * whether the first four bytes are a header or nHorseSeq.
 */
using System.IO;
using System.Net;
using XDR.Translator;

namespace XDR
{
    public sealed class HorseRace_SIM_HorseInfo : IMessage
    {
        /// <summary>
        /// Identifier written ahead of the fields when the sub-message flag is clear. Load compares
        /// the incoming value against it and rejects any other value.
        /// </summary>
        public const int nMsgID = 249775786;

        /// <summary>
        /// This flag is never serialized; it only decides whether GetLength, Save and Load include
        /// the identifier header.
        /// </summary>
        private bool bSubMessageFlag;
        public int nHorseSeq; //로스터
        /// <summary>
        /// The 30-element buffer is allocated with the object and handed to the serializer as it
        /// is. Save and Load both work on this array instance, and Load never replaces it.
        /// </summary>
        public sbyte[] strName = new sbyte[30]; //USERNAMELENGTH 30순위
        public sbyte cSex; //순위
        public int nAge; //순위
        public int nSpecies; //순위
        public int nStyle; //순위
        public float fStamina; //순위
        public float fMaxSpeed; //순위
        public int nBadAct; //순위
        public int nColor; //순위
        public int nColorBright; //순위
        public float fMinSpeed; //순위
        public float fDefSpeed; //순위
        public float fAccel; //순위
        public int nJockeySeq; //로스터
        public float fWeight; //로스터
        public float fWeightChange; //로스터
        public int nTrainingPower; //수기
        public int nCondition; //순위
        public int nLastRaceDistance; //순위
        /// <summary>
        /// Like strName, this 6-element buffer is created once and filled in place by Load rather
        /// than reassigned.
        /// </summary>
        public sbyte[] szLast5Record = new sbyte[6];
        public float fS1FLast5GameAveRecord; //순위
        public float fG1FLast5GameAveRecord; //순위
        public float fG3FLast5GameAveRecord; //순위
        public float fLast5GameAveRecord;
        public float fS1FBestRecord; //순위
        public float fG3FBestRecord; //순위
        /// <summary>
        /// A 64-bit value, so GetLength, Save and Load use the Long variants for it, as they do for
        /// the two race-number fields below.
        /// </summary>
        public long i64TotalPrizeMoney; //순위  전체경마장 상금합계
        public int nRank1Count; //기수   기수랭킹집계
        public int nRank2Count; //기수   기수랭킹집계
        public int nRank3Count; //기수   기수랭킹집계
        public int nRaceApplyCount; //기수   기수랭킹집계
        public long i64LastRaceNo; //기수   기수코드
        public long i64SameDistanceBestRecordRaceNo; //순위
        public float fBestRecord; //순위
        public int nLaneNumber; //기수   기수전적  쿼리할때 사용안하는 값임.
        public int nRank; //순위
        public float fS1F; //최근경주성적  최근경주의최종레이싱 마지막 에브리스트리드 타임
        public float fS2F; //최근경주성적  최근경주의 마지막 300미터 시간
        public float fS3F; //최근경주성적  최근경주의 마지막 200미터시간
        public float fG3F; //최근경주성적  최근경주의 마지막 100미터 시간
        public float fG2F; //최근경주성적  최근경주의 마지막 50미터시간
        public float fG1F; //최근경주성적  최근경주의 마지막결승선 시간
        public float fRecord; //순위
        public float fDiffDist; //순위  본인과 선두마와의거리
        public float fImpost; //순위  
        public float fDiffImpost; //순위  부담중량과 선두마와의무게차
        public int nBandageOption; //장비정보
        public int nBandageColor; //장비정보
        public int nBeltOption; //장비정보
        public int nBeltColor; //장비정보
        public int nFiberOption; //장비정보
        public int nFiberColor; //장비정보
        public int nHalterOption; //장비정보
        public int nHalterColor; //장비정보
        public int nMaskOption; //장비정보
        public int nMaskColor; //장비정보
        public int nNumberOption; //장비정보
        public int nNumberColor; //장비정보
        public int nSaddleOption; //장비정보
        public int nSaddleColor; //장비정보
        public float fCloserRunnerPower; //마종이벤트를위한값.  군계일학정보.  순위, 경주출전정보
        public float fFrontRunnerPower; //마종이벤트를위한값.  선두주자정보.  순위, 경주출전정보
        /// <summary>
        /// This is the only string and the last field on the wire, so the offsets of all fields
        /// before it do not depend on its length.
        /// </summary>
        public string strCountryCode; //말의 출신국

        /// <summary>
        /// Starts with the flag clear, so a new instance writes and expects the identifier header
        /// until SetSubMessageFlag(true) is called.
        /// </summary>
        public HorseRace_SIM_HorseInfo()
        {
            this.bSubMessageFlag = false;
        }

        /// <summary>
        /// Returns the class constant, so every instance reports the same identifier whatever its
        /// field values.
        /// </summary>
        public override int GetID()
        {
            return nMsgID;
        }

        public override string GetName()
        {
            return ("HorseRace_SIM_HorseInfo");
        }

        /// <summary>
        /// Sums the serialized size of each field in the same order Save writes them. Adding,
        /// removing or reordering a field means changing this method, Save and Load at the same
        /// position.
        /// </summary>
        public override int GetLength()
        {
            int nSize = 0;

            // The header is counted only when the flag is clear. With the flag set, the result is
            // smaller by exactly GetIntLength(nMsgID).
            if (!this.bSubMessageFlag) nSize += Serializer.GetIntLength(nMsgID);
            nSize += Serializer.GetIntLength(nHorseSeq);
            // The size depends on the array passed in, so it follows the current length of
            // strName.
            nSize += Serializer.GetSByteLength(strName);
            nSize += Serializer.GetSByteLength(cSex);
            nSize += Serializer.GetIntLength(nAge);
            nSize += Serializer.GetIntLength(nSpecies);
            nSize += Serializer.GetIntLength(nStyle);
            nSize += Serializer.GetFloatLength(fStamina);
            nSize += Serializer.GetFloatLength(fMaxSpeed);
            nSize += Serializer.GetIntLength(nBadAct);
            nSize += Serializer.GetIntLength(nColor);
            nSize += Serializer.GetIntLength(nColorBright);
            nSize += Serializer.GetFloatLength(fMinSpeed);
            nSize += Serializer.GetFloatLength(fDefSpeed);
            nSize += Serializer.GetFloatLength(fAccel);
            nSize += Serializer.GetIntLength(nJockeySeq);
            nSize += Serializer.GetFloatLength(fWeight);
            nSize += Serializer.GetFloatLength(fWeightChange);
            nSize += Serializer.GetIntLength(nTrainingPower);
            nSize += Serializer.GetIntLength(nCondition);
            nSize += Serializer.GetIntLength(nLastRaceDistance);
            nSize += Serializer.GetSByteLength(szLast5Record);
            nSize += Serializer.GetFloatLength(fS1FLast5GameAveRecord);
            nSize += Serializer.GetFloatLength(fG1FLast5GameAveRecord);
            nSize += Serializer.GetFloatLength(fG3FLast5GameAveRecord);
            nSize += Serializer.GetFloatLength(fLast5GameAveRecord);
            nSize += Serializer.GetFloatLength(fS1FBestRecord);
            nSize += Serializer.GetFloatLength(fG3FBestRecord);
            nSize += Serializer.GetLongLength(i64TotalPrizeMoney);
            nSize += Serializer.GetIntLength(nRank1Count);
            nSize += Serializer.GetIntLength(nRank2Count);
            nSize += Serializer.GetIntLength(nRank3Count);
            nSize += Serializer.GetIntLength(nRaceApplyCount);
            nSize += Serializer.GetLongLength(i64LastRaceNo);
            nSize += Serializer.GetLongLength(i64SameDistanceBestRecordRaceNo);
            nSize += Serializer.GetFloatLength(fBestRecord);
            nSize += Serializer.GetIntLength(nLaneNumber);
            nSize += Serializer.GetIntLength(nRank);
            nSize += Serializer.GetFloatLength(fS1F);
            nSize += Serializer.GetFloatLength(fS2F);
            nSize += Serializer.GetFloatLength(fS3F);
            nSize += Serializer.GetFloatLength(fG3F);
            nSize += Serializer.GetFloatLength(fG2F);
            nSize += Serializer.GetFloatLength(fG1F);
            nSize += Serializer.GetFloatLength(fRecord);
            nSize += Serializer.GetFloatLength(fDiffDist);
            nSize += Serializer.GetFloatLength(fImpost);
            nSize += Serializer.GetFloatLength(fDiffImpost);
            nSize += Serializer.GetIntLength(nBandageOption);
            nSize += Serializer.GetIntLength(nBandageColor);
            nSize += Serializer.GetIntLength(nBeltOption);
            nSize += Serializer.GetIntLength(nBeltColor);
            nSize += Serializer.GetIntLength(nFiberOption);
            nSize += Serializer.GetIntLength(nFiberColor);
            nSize += Serializer.GetIntLength(nHalterOption);
            nSize += Serializer.GetIntLength(nHalterColor);
            nSize += Serializer.GetIntLength(nMaskOption);
            nSize += Serializer.GetIntLength(nMaskColor);
            nSize += Serializer.GetIntLength(nNumberOption);
            nSize += Serializer.GetIntLength(nNumberColor);
            nSize += Serializer.GetIntLength(nSaddleOption);
            nSize += Serializer.GetIntLength(nSaddleColor);
            nSize += Serializer.GetFloatLength(fCloserRunnerPower);
            nSize += Serializer.GetFloatLength(fFrontRunnerPower);
            // The string's contribution depends on its current content. A length taken before
            // strCountryCode is changed will not match what Save then writes.
            nSize += Serializer.GetStringLength(strCountryCode, string.Empty);
            return (nSize);
        }

        /// <summary>
        /// Writes the header if required, then every field in the same order that GetLength counts
        /// and Load reads them.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            // BinaryWriter writes an Int32 as four little-endian bytes. HostToNetworkOrder swaps
            // them on a little-endian host, so the identifier goes out big-endian. This write
            // bypasses Serializer, and Load reverses it with NetworkToHostOrder.
            if(!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            // From here on, each Save call must line up one for one with the matching Load call
            // below; a swapped pair shifts every later field.
            Serializer.SaveInt(stream, nHorseSeq);
            Serializer.SaveSByte(stream, strName);
            Serializer.SaveSByte(stream, cSex);
            Serializer.SaveInt(stream, nAge);
            Serializer.SaveInt(stream, nSpecies);
            Serializer.SaveInt(stream, nStyle);
            Serializer.SaveFloat(stream, fStamina);
            Serializer.SaveFloat(stream, fMaxSpeed);
            Serializer.SaveInt(stream, nBadAct);
            Serializer.SaveInt(stream, nColor);
            Serializer.SaveInt(stream, nColorBright);
            Serializer.SaveFloat(stream, fMinSpeed);
            Serializer.SaveFloat(stream, fDefSpeed);
            Serializer.SaveFloat(stream, fAccel);
            Serializer.SaveInt(stream, nJockeySeq);
            Serializer.SaveFloat(stream, fWeight);
            Serializer.SaveFloat(stream, fWeightChange);
            Serializer.SaveInt(stream, nTrainingPower);
            Serializer.SaveInt(stream, nCondition);
            Serializer.SaveInt(stream, nLastRaceDistance);
            Serializer.SaveSByte(stream, szLast5Record);
            Serializer.SaveFloat(stream, fS1FLast5GameAveRecord);
            Serializer.SaveFloat(stream, fG1FLast5GameAveRecord);
            Serializer.SaveFloat(stream, fG3FLast5GameAveRecord);
            Serializer.SaveFloat(stream, fLast5GameAveRecord);
            Serializer.SaveFloat(stream, fS1FBestRecord);
            Serializer.SaveFloat(stream, fG3FBestRecord);
            // Prize money goes through SaveLong, not SaveInt; changing the type here means
            // changing the GetLongLength and LoadLong calls as well.
            Serializer.SaveLong(stream, i64TotalPrizeMoney);
            Serializer.SaveInt(stream, nRank1Count);
            Serializer.SaveInt(stream, nRank2Count);
            Serializer.SaveInt(stream, nRank3Count);
            Serializer.SaveInt(stream, nRaceApplyCount);
            Serializer.SaveLong(stream, i64LastRaceNo);
            Serializer.SaveLong(stream, i64SameDistanceBestRecordRaceNo);
            Serializer.SaveFloat(stream, fBestRecord);
            Serializer.SaveInt(stream, nLaneNumber);
            Serializer.SaveInt(stream, nRank);
            // The timing fields go out as S1, S2, S3, then G3, G2, G1. Load reads them in exactly
            // this order, so it must not be resorted.
            Serializer.SaveFloat(stream, fS1F);
            Serializer.SaveFloat(stream, fS2F);
            Serializer.SaveFloat(stream, fS3F);
            Serializer.SaveFloat(stream, fG3F);
            Serializer.SaveFloat(stream, fG2F);
            Serializer.SaveFloat(stream, fG1F);
            Serializer.SaveFloat(stream, fRecord);
            Serializer.SaveFloat(stream, fDiffDist);
            Serializer.SaveFloat(stream, fImpost);
            Serializer.SaveFloat(stream, fDiffImpost);
            Serializer.SaveInt(stream, nBandageOption);
            Serializer.SaveInt(stream, nBandageColor);
            Serializer.SaveInt(stream, nBeltOption);
            Serializer.SaveInt(stream, nBeltColor);
            Serializer.SaveInt(stream, nFiberOption);
            Serializer.SaveInt(stream, nFiberColor);
            Serializer.SaveInt(stream, nHalterOption);
            Serializer.SaveInt(stream, nHalterColor);
            Serializer.SaveInt(stream, nMaskOption);
            Serializer.SaveInt(stream, nMaskColor);
            Serializer.SaveInt(stream, nNumberOption);
            Serializer.SaveInt(stream, nNumberColor);
            Serializer.SaveInt(stream, nSaddleOption);
            Serializer.SaveInt(stream, nSaddleColor);
            Serializer.SaveFloat(stream, fCloserRunnerPower);
            Serializer.SaveFloat(stream, fFrontRunnerPower);
            // Written last, so a reader can take every fixed field before reaching the
            // variable-length string.
            Serializer.SaveString(stream, strCountryCode, string.Empty);
        }

        /// <summary>
        /// Reads the header when the flag is clear, then overwrites every field from the stream in
        /// the order Save wrote them.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if(!this.bSubMessageFlag)
            {
                // ReadInt32 takes four bytes from the stream before the check. On a mismatch those
                // bytes stay consumed.
                int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // The exception is thrown before any field is assigned, so the object keeps its
                // previous values.
                if(nMessageID != nMsgID) throw new XDRException("HorseRace_SIM_HorseInfo.Load() - Invalid message identifier");
            }
            nHorseSeq = Serializer.LoadInt(stream);
            // The call gets the existing buffer and its result is not assigned, so strName keeps
            // the same array instance after a load.
            Serializer.LoadSByte(stream, this.strName);
            cSex = Serializer.LoadSByte(stream);
            nAge = Serializer.LoadInt(stream);
            nSpecies = Serializer.LoadInt(stream);
            nStyle = Serializer.LoadInt(stream);
            fStamina = Serializer.LoadFloat(stream);
            fMaxSpeed = Serializer.LoadFloat(stream);
            nBadAct = Serializer.LoadInt(stream);
            nColor = Serializer.LoadInt(stream);
            nColorBright = Serializer.LoadInt(stream);
            fMinSpeed = Serializer.LoadFloat(stream);
            fDefSpeed = Serializer.LoadFloat(stream);
            fAccel = Serializer.LoadFloat(stream);
            nJockeySeq = Serializer.LoadInt(stream);
            fWeight = Serializer.LoadFloat(stream);
            fWeightChange = Serializer.LoadFloat(stream);
            nTrainingPower = Serializer.LoadInt(stream);
            nCondition = Serializer.LoadInt(stream);
            nLastRaceDistance = Serializer.LoadInt(stream);
            // Read in place into the existing 6-element buffer, just as strName is.
            Serializer.LoadSByte(stream, this.szLast5Record);
            fS1FLast5GameAveRecord = Serializer.LoadFloat(stream);
            fG1FLast5GameAveRecord = Serializer.LoadFloat(stream);
            fG3FLast5GameAveRecord = Serializer.LoadFloat(stream);
            fLast5GameAveRecord = Serializer.LoadFloat(stream);
            fS1FBestRecord = Serializer.LoadFloat(stream);
            fG3FBestRecord = Serializer.LoadFloat(stream);
            i64TotalPrizeMoney = Serializer.LoadLong(stream);
            nRank1Count = Serializer.LoadInt(stream);
            nRank2Count = Serializer.LoadInt(stream);
            nRank3Count = Serializer.LoadInt(stream);
            nRaceApplyCount = Serializer.LoadInt(stream);
            i64LastRaceNo = Serializer.LoadLong(stream);
            i64SameDistanceBestRecordRaceNo = Serializer.LoadLong(stream);
            fBestRecord = Serializer.LoadFloat(stream);
            nLaneNumber = Serializer.LoadInt(stream);
            nRank = Serializer.LoadInt(stream);
            fS1F = Serializer.LoadFloat(stream);
            fS2F = Serializer.LoadFloat(stream);
            fS3F = Serializer.LoadFloat(stream);
            fG3F = Serializer.LoadFloat(stream);
            fG2F = Serializer.LoadFloat(stream);
            fG1F = Serializer.LoadFloat(stream);
            fRecord = Serializer.LoadFloat(stream);
            fDiffDist = Serializer.LoadFloat(stream);
            fImpost = Serializer.LoadFloat(stream);
            fDiffImpost = Serializer.LoadFloat(stream);
            nBandageOption = Serializer.LoadInt(stream);
            nBandageColor = Serializer.LoadInt(stream);
            nBeltOption = Serializer.LoadInt(stream);
            nBeltColor = Serializer.LoadInt(stream);
            nFiberOption = Serializer.LoadInt(stream);
            nFiberColor = Serializer.LoadInt(stream);
            nHalterOption = Serializer.LoadInt(stream);
            nHalterColor = Serializer.LoadInt(stream);
            nMaskOption = Serializer.LoadInt(stream);
            nMaskColor = Serializer.LoadInt(stream);
            nNumberOption = Serializer.LoadInt(stream);
            nNumberColor = Serializer.LoadInt(stream);
            nSaddleOption = Serializer.LoadInt(stream);
            nSaddleColor = Serializer.LoadInt(stream);
            fCloserRunnerPower = Serializer.LoadFloat(stream);
            fFrontRunnerPower = Serializer.LoadFloat(stream);
            // This is the last read, so on return the stream sits just after this message's bytes.
            strCountryCode = Serializer.LoadString(stream, string.Empty);
        }

        /// <summary>
        /// The same setting must be used when saving and loading. Otherwise the reader treats the
        /// first four bytes of nHorseSeq as the identifier, or reads the identifier as nHorseSeq.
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
