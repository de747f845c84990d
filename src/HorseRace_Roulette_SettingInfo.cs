/*
 * XDR message carrying a value type and a list of setting entries. GetLength, Save and Load must
 * agree on one layout: the message ID (omitted when the sub-message flag marks it as nested), then
 * nValueType, then a big-endian element count, then each element as a message.
 */
using System;
using System.Net;
using System.IO;
using XDR;

public sealed class HorseRace_Roulette_SettingInfo : IMessage
{
    public const int nMsgID = 76500362;
    /// <summary>
    /// When true, the leading ID is neither counted, written nor expected.
    /// </summary>
    private bool bSubMessageFlag;
    public int nValueType;
    public System.Collections.Generic.List<HorseRace_SettingValueInfo> vecSettingValueInfo;

    public HorseRace_Roulette_SettingInfo()
    {
        vecSettingValueInfo = new System.Collections.Generic.List<HorseRace_SettingValueInfo>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 76500362;
    }

    public override string GetName()
    {
        return "HorseRace_Roulette_SettingInfo";
    }

    public override int GetLength()
    {
        int iLength = 0;
        if (this.bSubMessageFlag == false)
        {
            iLength = iLength + XDR.Translator.Serializer.GetIntLength(76500362);
        }
        iLength = iLength + XDR.Translator.Serializer.GetIntLength(this.nValueType);
        // These four bytes are for the element count, which Save writes as a raw Int32.
        iLength = iLength + 4;
        foreach (HorseRace_SettingValueInfo message in this.vecSettingValueInfo)
        {
            iLength = iLength + XDR.Translator.Serializer.GetMessageLength(message);
        }
        return iLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(76500362));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.nValueType);
        // The count is converted to network byte order, and Load reverses the conversion.
        stream.Write(IPAddress.HostToNetworkOrder(this.vecSettingValueInfo.Count));
        foreach (HorseRace_SettingValueInfo message in this.vecSettingValueInfo)
        {
            XDR.Translator.Serializer.SaveMessage(stream, message);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            int iID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iID != 76500362)
            {
                throw new XDRException("HorseRace_Roulette_SettingInfo.Load() - Invalid message identifier");
            }
        }
        this.nValueType = XDR.Translator.Serializer.LoadInt(stream);
        // The list is cleared so that loading into a reused instance replaces its entries instead
        // of appending.
        this.vecSettingValueInfo.Clear();
        int iHorseRace_SettingValueInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // On seekable streams, a count larger than the bytes remaining is rejected before any
        // elements are allocated. Non-seekable streams skip this check. A negative count makes the
        // loop run zero times and leaves the list empty.
        if (stream.BaseStream.CanSeek && iHorseRace_SettingValueInfoSize > stream.BaseStream.Length - stream.BaseStream.Position)
        {
            throw new XDRException("HorseRace_Roulette_SettingInfo.Load() - Invalid element count");
        }
        for (int i = 0; i < iHorseRace_SettingValueInfoSize; i++)
        {
            HorseRace_SettingValueInfo message = new HorseRace_SettingValueInfo();
            XDR.Translator.Serializer.LoadMessage(stream, message);
            this.vecSettingValueInfo.Add(message);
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
