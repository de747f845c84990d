//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// 잭팟관련정보응답
/// </summary>
public sealed class Cmd_HorseRace_JackpotInfo_Ans : IMessage
{
    public const int nMsgID	= 224781674;
    private bool bSubMessageFlag;

    public Cmd_HorseRace_JackpotInfo_Ans()
    {
        bSubMessageFlag = false;
    }
    /// <summary>
    /// Both lists exist from construction, so GetLength and Save can iterate them without a null
    /// check, and Load refills these same instances.
    /// </summary>
    public List<HorseRace_JackpotInfo> vecJackpotInfo = new List<HorseRace_JackpotInfo>();
    public List<HorseRace_JackpotUserInfo> vecJackpotUserInfo = new List<HorseRace_JackpotUserInfo>();
    // Get message identifier
    public override int GetID()
    {
        return nMsgID;
    }

    // Get message name
    public override string GetName()
    {
        return "Cmd_HorseRace_JackpotInfo_Ans";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        // Counts the four-byte element count that Save writes before the list. For example, 2
        // jackpot entries and 0 user entries give 4 + both entry lengths + 4 after the identifier.
        nSize += sizeof(int);
        foreach (IMessage temp in vecJackpotInfo)
        { 
            nSize += Serializer.GetMessageLength(temp);
        }
        nSize += sizeof(int);
        foreach (IMessage temp in vecJackpotUserInfo)
        { 
            nSize += Serializer.GetMessageLength(temp);
        }
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // The count goes out big-endian ahead of the elements, and Load relies on it to know how
        // many elements to read.
        stream.Write(IPAddress.HostToNetworkOrder(vecJackpotInfo.Count));

        foreach (IMessage temp in vecJackpotInfo)
        {
            Serializer.SaveMessage(stream, temp);
        }

        // The second list starts right after the last element of the first, so its count also
        // marks where the first list ends.
        stream.Write(IPAddress.HostToNetworkOrder(vecJackpotUserInfo.Count));

        foreach (IMessage temp in vecJackpotUserInfo)
        {
            Serializer.SaveMessage(stream, temp);
        }

    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_JackpotInfo_Ans.Load() - Invalid message identifier");
        }   

        // Clearing first means a reused object ends up holding only the newly read entries and
        // does not append to its old ones.
        vecJackpotInfo.Clear();
        // A zero or negative count makes the loop below run no times, which leaves the list empty.
        int nLength_vecJackpotInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int i = 0; i < nLength_vecJackpotInfo; i++ ) 
        {
            // Each element gets a fresh object because the list keeps the reference, and reusing
            // one instance would make every entry the same object.
            HorseRace_JackpotInfo clTemp = new HorseRace_JackpotInfo();
            Serializer.LoadMessage(stream, clTemp);
            vecJackpotInfo.Add(clTemp);
        }
        // Cleared and read the same way as the first list, and only after all of that list's
        // elements have been consumed.
        vecJackpotUserInfo.Clear();
        int nLength_vecJackpotUserInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int i = 0; i < nLength_vecJackpotUserInfo; i++ ) 
        {
            HorseRace_JackpotUserInfo clTemp = new HorseRace_JackpotUserInfo();
            Serializer.LoadMessage(stream, clTemp);
            vecJackpotUserInfo.Add(clTemp);
        }
    }

    // Set message flag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // GetLength, Save and Load read this value on every call, so changing it between calls
        // changes whether the four-byte identifier is counted, written or expected.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Check message flag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
