/*
 * Defines the rookie-mission messages. There are two record types, Rookie_Mission_info with nine
 * ints and Rookie_Stage_Reward_Info with three, and three messages that use them: a field-less
 * request, an answer carrying a completion flag and one list of each record, and an update signal
 * carrying a single mission record. The records are IMessage types with their own identifiers, and
 * the answer and the signal embed them through Serializer.SaveMessage and LoadMessage rather than
 * writing their fields directly. Every class uses the same sub-message flag to decide whether its
 * identifier leads its bytes. Save, Load and GetLength all list fields in one fixed order that the
 * other side must match.
 */
using XDR.Translator;
using System;
using System.Collections.Generic;
using System.IO;

namespace XDR
{
    public sealed class Rookie_Mission_info : IMessage
    {
        /// <summary>
        /// Records are embedded inside other messages here. Whether a record writes or expects its
        /// own identifier depends on this flag as it stands when Save or Load runs.
        /// </summary>
        private bool bSubMessageFlag;
        /// <summary>
        /// The wire order comes from the Serializer calls in Save and Load, nMissionNo first and
        /// nRewardCount last, not from the order of these declarations. Reordering those calls
        /// changes the format.
        /// </summary>
        public int nMissionNo;
        public int nStage;
        public int nOrder;
        public int nDifficulty;
        public int nRequiredCompletePoint;
        public int nCurrentClearPoint;
        public int nMissionState;
        public int nRewardType;
        public int nRewardCount;
        public Rookie_Mission_info()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 60019258;

        public override int GetID()
        {
            return 60019258;
        }

        public override string GetName()
        {
            return "Rookie_Mission_info";
        }

        /// <summary>
        /// Adds one GetIntLength term per field, in the same order as Save, plus the header when
        /// the flag is clear.
        /// </summary>
        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(60019258);
            }

            nLength += Serializer.GetIntLength(this.nMissionNo);
            nLength += Serializer.GetIntLength(this.nStage);
            nLength += Serializer.GetIntLength(this.nOrder);
            nLength += Serializer.GetIntLength(this.nDifficulty);
            nLength += Serializer.GetIntLength(this.nRequiredCompletePoint);
            nLength += Serializer.GetIntLength(this.nCurrentClearPoint);
            nLength += Serializer.GetIntLength(this.nMissionState);
            nLength += Serializer.GetIntLength(this.nRewardType);
            nLength += Serializer.GetIntLength(this.nRewardCount);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(60019258));
            }

            Serializer.SaveInt(stream, this.nMissionNo);
            Serializer.SaveInt(stream, this.nStage);
            Serializer.SaveInt(stream, this.nOrder);
            Serializer.SaveInt(stream, this.nDifficulty);
            Serializer.SaveInt(stream, this.nRequiredCompletePoint);
            Serializer.SaveInt(stream, this.nCurrentClearPoint);
            Serializer.SaveInt(stream, this.nMissionState);
            Serializer.SaveInt(stream, this.nRewardType);
            Serializer.SaveInt(stream, this.nRewardCount);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 60019258)
                {
                    // A mismatch means the bytes belong to another type or the writer used a
                    // different flag setting. No field of this object has been changed yet.
                    throw new XDRException("Rookie_Mission_info.Load() - Invalid message identifier");
                }
            }

            this.nMissionNo = Serializer.LoadInt(stream);
            this.nStage = Serializer.LoadInt(stream);
            this.nOrder = Serializer.LoadInt(stream);
            this.nDifficulty = Serializer.LoadInt(stream);
            this.nRequiredCompletePoint = Serializer.LoadInt(stream);
            this.nCurrentClearPoint = Serializer.LoadInt(stream);
            this.nMissionState = Serializer.LoadInt(stream);
            this.nRewardType = Serializer.LoadInt(stream);
            this.nRewardCount = Serializer.LoadInt(stream);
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
    /// Same record pattern with three ints, serialized in the order stage, reward type, reward
    /// count.
    /// </summary>
    public sealed class Rookie_Stage_Reward_Info : IMessage
    {
        private bool bSubMessageFlag;
        public int nStage;
        public int nRewardType;
        public int nRewardCount;
        public Rookie_Stage_Reward_Info()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 81902890;

        public override int GetID()
        {
            return 81902890;
        }

        public override string GetName()
        {
            return "Rookie_Stage_Reward_Info";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(81902890);
            }

            nLength += Serializer.GetIntLength(this.nStage);
            nLength += Serializer.GetIntLength(this.nRewardType);
            nLength += Serializer.GetIntLength(this.nRewardCount);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(81902890));
            }

            Serializer.SaveInt(stream, this.nStage);
            Serializer.SaveInt(stream, this.nRewardType);
            Serializer.SaveInt(stream, this.nRewardCount);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 81902890)
                {
                    throw new XDRException("Rookie_Stage_Reward_Info.Load() - Invalid message identifier");
                }
            }

            this.nStage = Serializer.LoadInt(stream);
            this.nRewardType = Serializer.LoadInt(stream);
            this.nRewardCount = Serializer.LoadInt(stream);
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

    public sealed class Cmd_HorseRace_Rookie_Mission_Req : IMessage
    {
        private bool bSubMessageFlag;
        public Cmd_HorseRace_Rookie_Mission_Req()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 268075178;

        public override int GetID()
        {
            return 268075178;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_Rookie_Mission_Req";
        }

        /// <summary>
        /// No body, so the length is the identifier size or 0 when the flag is set. Save and Load
        /// likewise touch only the header.
        /// </summary>
        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(268075178);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(268075178));
            }

        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 268075178)
                {
                    throw new XDRException("Cmd_HorseRace_Rookie_Mission_Req.Load() - Invalid message identifier");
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

    public sealed class Cmd_HorseRace_Rookie_Mission_Ans : IMessage
    {
        private bool bSubMessageFlag;
        /// <summary>
        /// Written first, before either list, so Load reads it before the two counts.
        /// </summary>
        public bool bIsComplete;
        /// <summary>
        /// Stage rewards are serialized before missions, and the two lists are read back in that
        /// same order, each preceded by its own count.
        /// </summary>
        public List<Rookie_Stage_Reward_Info> vecStageRewardInfo = new List<Rookie_Stage_Reward_Info>();
        public List<Rookie_Mission_info> vecMissionInfo = new List<Rookie_Mission_info>();
        public Cmd_HorseRace_Rookie_Mission_Ans()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 258744298;

        public override int GetID()
        {
            return 258744298;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_Rookie_Mission_Ans";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(258744298);
            }

            nLength += Serializer.GetBooleanLength(this.bIsComplete);
            // Each list is preceded by a four-byte count written directly with BinaryWriter, hence
            // sizeof(int). For 1 reward and 3 missions, the body is the boolean's length, plus 4
            // and one reward length, plus 4 and three mission lengths.
            nLength += sizeof(int);
            foreach (Rookie_Stage_Reward_Info clItem in this.vecStageRewardInfo)
            {
                nLength += Serializer.GetMessageLength(clItem);
            }

            nLength += sizeof(int);
            foreach (Rookie_Mission_info clItem in this.vecMissionInfo)
            {
                nLength += Serializer.GetMessageLength(clItem);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(258744298));
            }

            Serializer.SaveBoolean(stream, this.bIsComplete);
            // Layout after the header is: boolean, reward count, rewards, mission count, missions.
            // For 1 reward and 3 missions that is [bool][1][r1][3][m1][m2][m3].
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecStageRewardInfo.Count));
            foreach (Rookie_Stage_Reward_Info clItem in this.vecStageRewardInfo)
            {
                Serializer.SaveMessage(stream, clItem);
            }

            stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.vecMissionInfo.Count));
            foreach (Rookie_Mission_info clItem in this.vecMissionInfo)
            {
                Serializer.SaveMessage(stream, clItem);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 258744298)
                {
                    throw new XDRException("Cmd_HorseRace_Rookie_Mission_Ans.Load() - Invalid message identifier");
                }
            }

            this.bIsComplete = Serializer.LoadBoolean(stream);
            // Each list is cleared just before its count is read. If the mission read fails, the
            // reward list already holds the new data while the mission list may be only partly
            // filled.
            this.vecStageRewardInfo.Clear();
            // Counts are big-endian Int32 values like the identifier; a zero or negative count
            // adds nothing to the list.
            var nRewardCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (var i = 0; i < nRewardCount; i++)
            {
                var clReward = new Rookie_Stage_Reward_Info();
                Serializer.LoadMessage(stream, clReward);
                this.vecStageRewardInfo.Add(clReward);
            }

            this.vecMissionInfo.Clear();
            var nMissionCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (var j = 0; j < nMissionCount; j++)
            {
                var clMission = new Rookie_Mission_info();
                Serializer.LoadMessage(stream, clMission);
                this.vecMissionInfo.Add(clMission);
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

    public sealed class Cmd_HorseRace_Rookie_Update_Sig : IMessage
    {
        private bool bSubMessageFlag;
        /// <summary>
        /// Written before the mission record, so a reader must take this int first.
        /// </summary>
        public int nRewardOverLimit;
        /// <summary>
        /// Created inline and filled in place by Load, which passes it to LoadMessage and never
        /// replaces the reference.
        /// </summary>
        public Rookie_Mission_info clUpdateInfo = new Rookie_Mission_info();
        public Cmd_HorseRace_Rookie_Update_Sig()
        {
            this.bSubMessageFlag = false;
        }

        public const int nMsgID = 125143690;

        public override int GetID()
        {
            return 125143690;
        }

        public override string GetName()
        {
            return "Cmd_HorseRace_Rookie_Update_Sig";
        }

        public override int GetLength()
        {
            var nLength = 0;
            if (!this.bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(125143690);
            }

            nLength += Serializer.GetIntLength(this.nRewardOverLimit);
            // The nested record's size is left to Serializer.GetMessageLength, just as Save leaves
            // its bytes to SaveMessage. This keeps the length and the written bytes in step.
            nLength += Serializer.GetMessageLength(this.clUpdateInfo);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(125143690));
            }

            Serializer.SaveInt(stream, this.nRewardOverLimit);
            Serializer.SaveMessage(stream, this.clUpdateInfo);
        }

        public override void Load(BinaryReader stream)
        {
            if (!this.bSubMessageFlag)
            {
                var nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMessageID != 125143690)
                {
                    throw new XDRException("Cmd_HorseRace_Rookie_Update_Sig.Load() - Invalid message identifier");
                }
            }

            this.nRewardOverLimit = Serializer.LoadInt(stream);
            Serializer.LoadMessage(stream, this.clUpdateInfo);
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
