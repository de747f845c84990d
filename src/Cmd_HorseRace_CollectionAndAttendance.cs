/*
 * Defines fixed-layout binary messages, each a sealed subclass of IMessage with public fields and
 * a constant integer ID. Every class follows the same contract: GetLength sums the encoded size,
 * Save writes a big-endian ID header and then the fields in declaration order, and Load checks
 * that header and reads the fields back in the same order. Scalars go through Serializer's int,
 * long and boolean helpers, while nested HorseRace_HorseCard values are handled as sub-messages
 * through GetMessageLength, SaveMessage and LoadMessage. A per-instance sub-message flag, when
 * set, drops the ID header from all three methods, so the writer and the reader must set it alike.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;
using XDR;

/// <summary>
/// Carries a length-prefixed list of nested horse cards followed by two ints; the count prefix is
/// what lets Load know how many card sub-messages to read before the trailing ints.
/// </summary>
public sealed class Cmd_HorseRace_MyCollection_Ans : IMessage {
    /// <summary>
    /// The `new` modifier hides the base class's nMsgID, so GetID, Save and Load all use this
    /// class's value; Load rejects any stream whose first int differs from it.
    /// </summary>
    new public const int nMsgID = 26334202;

    /// <summary>
    /// When true the message is treated as embedded in another one: GetLength, Save and Load all
    /// skip the 4-byte ID header. The constructor sets it to false, so a fresh instance writes and
    /// expects the header.
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// Starts empty so GetLength and Save work on a new instance without setup; Load clears and
    /// refills it rather than appending.
    /// </summary>
    public List<HorseRace_HorseCard> vecHorseCards = new List<HorseRace_HorseCard>();
    public int nChallengeChapter;
    public int nUserCombiBonusSetNumber;

    // 생성자
public Cmd_HorseRace_MyCollection_Ans()
{
    bSubMessageFlag     = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_MyCollection_Ans";
}

// 길이를 구한다
public override int GetLength()
{
    int length = 0;

    // The ID counts only for a top-level message; this condition must stay identical to the ones
    // in Save and Load, or the computed length won't match the bytes actually written.
    if (bSubMessageFlag == false)
	{
    	length += Serializer.GetIntLength(nMsgID);
	}

    // Counted as a literal 4 because Save writes the count with BinaryWriter.Write(int), which
    // emits 4 bytes; an empty list still costs these 4 bytes.
    length += 4; // HorseRace_HorseCard’s Count
    // Example: with the flag false and two cards, the result is the ID's int length, plus 4, plus
    // both cards' message lengths, plus the int lengths of the two trailing fields.
    foreach(IMessage obj in vecHorseCards)
	{		
	    length += Serializer.GetMessageLength(obj);
	}

    length += Serializer.GetIntLength(nChallengeChapter);

    length += Serializer.GetIntLength(nUserCombiBonusSetNumber);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        // HostToNetworkOrder puts the ID in big-endian order before BinaryWriter emits its 4
        // bytes, matching the NetworkToHostOrder check in Load.
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    // vecHorseCards 설정
    stream.Write(IPAddress.HostToNetworkOrder(vecHorseCards.Count));
    // Cards are written in list order, and Load rebuilds the list in that same order.
    foreach (IMessage obj in vecHorseCards)
    {
        Serializer.SaveMessage(stream, obj);
    }
    // nChallengeChapter 설정
    Serializer.SaveInt(stream, nChallengeChapter);
    Serializer.SaveInt(stream, nUserCombiBonusSetNumber);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    IMessage obj;
    int i;
    int count;

    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        // The ID's 4 bytes are consumed before the comparison, so on a mismatch the stream has
        // moved past them and XDRException is thrown before any field is touched.
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_MyCollection_Ans.Load() - Invalid message identifier");
        }
    }
    // vecHorseCards 읽기
    vecHorseCards.Clear();
    // Read with the same byte-order swap Save applied; a zero or negative count leaves the list
    // empty because the loop body never runs.
    count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (i = 0; i < count; i++)
    {
        // A fresh card for each element, so list entries never share one instance.
        HorseRace_HorseCard o = new HorseRace_HorseCard();
        Serializer.LoadMessage(stream, o);
        vecHorseCards.Add(o);
    }
    // nChallengeChapter 읽기
    nChallengeChapter = Serializer.LoadInt(stream);

    // Read last, matching its position in Save and GetLength; moving a field in only one of the
    // three methods misaligns every field after it.
    nUserCombiBonusSetNumber = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    // Writer and reader must agree on this value: if only the writer sets it, the reader takes the
    // first payload field as the ID and throws.
    this.bSubMessageFlag = bSubMessageFlag;
}
public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries a single int after the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_ChooseUserCombiBonus_Req : IMessage {
    new public const int nMsgID = 64676138;

    private bool bSubMessageFlag;
    public int nUserCombiBonusSetNumber;

    // 생성자
    public Cmd_HorseRace_ChooseUserCombiBonus_Req()
    {
        bSubMessageFlag = false;
    }

    // 메시지 ID 반환
    public override int GetID()
    {
        return nMsgID;
    }

    // 메시지 이름 반환
    public override string GetName()
    {
        return "Cmd_HorseRace_ChooseUserCombiBonus_Req";
    }

    // 길이를 구한다
    public override int GetLength()
    {
        int length = 0;

        if (bSubMessageFlag == false)
        {
            length += Serializer.GetIntLength(nMsgID);
        }

        // Example: with the flag false the length is two int lengths, the ID's and this field's;
        // with it true only this field is counted.
        length += Serializer.GetIntLength(nUserCombiBonusSetNumber);

        return length;
    }

    // 주어진 바이트 배열에 현재 메시지를 기록한다.
    public override void Save(BinaryWriter stream)
    {
        // nMsgID 설정
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The payload goes through Serializer, unlike the ID, which is written directly with
        // BinaryWriter after a byte-order swap.
        Serializer.SaveInt(stream, nUserCombiBonusSetNumber);
    }

    // 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
    public override void Load(BinaryReader stream)
    {
        // nMsgID 확인
        if (bSubMessageFlag == false)
        {
            if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_ChooseUserCombiBonus_Req.Load() - Invalid message identifier");
            }
        }

        nUserCombiBonusSetNumber = Serializer.LoadInt(stream);
    }

    // [Internal Use] SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Same field layout as the request above with a different nMsgID, so Load's ID check is what tells
/// the two apart on the wire.
/// </summary>
public sealed class Cmd_HorseRace_ChooseUserCombiBonus_Ans : IMessage {
    new public const int nMsgID = 189587738;

    private bool bSubMessageFlag;
    public int nUserCombiBonusSetNumber;

    public Cmd_HorseRace_ChooseUserCombiBonus_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ChooseUserCombiBonus_Ans";
    }

    public override int GetLength()
    {
        int length = 0;

        if (bSubMessageFlag == false)
        {
            length += Serializer.GetIntLength(nMsgID);
        }

        length += Serializer.GetIntLength(nUserCombiBonusSetNumber);

        return length;
    }

    // 주어진 바이트 배열에 현재 메시지를 기록한다.
    public override void Save(BinaryWriter stream)
    {
        // nMsgID 설정
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nUserCombiBonusSetNumber);
    }

    // 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
    public override void Load(BinaryReader stream)
    {
        // nMsgID 확인
        if (bSubMessageFlag == false)
        {
            if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_ChooseUserCombiBonus_Ans.Load() - Invalid message identifier");
            }
        }

        // The only payload field, read right after the ID check, or first when the flag is set.
        nUserCombiBonusSetNumber = Serializer.LoadInt(stream);
    }

    // [Internal Use] SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries one int after the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_ChapterReward_Req : IMessage {
    new public const int nMsgID = 59218778;

    private bool bSubMessageFlag;
    public int nChapterRewardFlag;

public Cmd_HorseRace_ChapterReward_Req()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

// 메시지 이름 반환
public override string GetName()
{
    return "Cmd_HorseRace_ChapterReward_Req";
}

// 길이를 구한다
public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    // The payload field is counted with the same Serializer helper that Save and Load use, keeping
    // the three in step.
    length += Serializer.GetIntLength(nChapterRewardFlag);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    // nChapterRewardFlag 설정
    Serializer.SaveInt(stream, nChapterRewardFlag);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ChapterReward_Req.Load() - Invalid message identifier");
        }
    }
    // nChapterRewardFlag 읽기
    nChapterRewardFlag = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries two ints and then one nested card sub-message.
/// </summary>
public sealed class Cmd_HorseRace_ChapterReward_Ans : IMessage {
    new public const int nMsgID = 71727242;

    private bool bSubMessageFlag;
    public int nRewardGem;
    public int nClubK;
    /// <summary>
    /// Created with the message so GetLength and Save can size and write it even if never assigned;
    /// Load fills this existing instance in place instead of replacing it.
    /// </summary>
    public HorseRace_HorseCard TargetRewardCard = new HorseRace_HorseCard();

public Cmd_HorseRace_ChapterReward_Ans()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_ChapterReward_Ans";
}

// 길이를 구한다
public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nRewardGem);
    length += Serializer.GetIntLength(nClubK);

    // The card is sized as a nested message, paired with SaveMessage and LoadMessage below, and
    // comes after both ints in all three methods.
    length += Serializer.GetMessageLength(TargetRewardCard);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nRewardGem);
    Serializer.SaveInt(stream, nClubK);

    Serializer.SaveMessage(stream, TargetRewardCard);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ChapterReward_Ans.Load() - Invalid message identifier");
        }
    }

    nRewardGem = Serializer.LoadInt(stream);
    nClubK = Serializer.LoadInt(stream);

    // Loads into the current TargetRewardCard object, so any other reference held to that object
    // sees the new values.
    Serializer.LoadMessage(stream, TargetRewardCard);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries one int after the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_ClubKReward_Req : IMessage {
    new public const int nMsgID = 232928490;

    private bool bSubMessageFlag;
    public int nRewardClubK;

public Cmd_HorseRace_ClubKReward_Req()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_ClubKReward_Req";
}

// 길이를 구한다
public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nRewardClubK);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nRewardClubK);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ClubKReward_Req.Load() - Invalid message identifier");
        }
    }

    // The only payload field; with the flag set it is the first value read from the stream.
    nRewardClubK = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries an error code followed by one int amount, in that order in all three methods.
/// </summary>
public sealed class Cmd_HorseRace_ClubKReward_Ans : IMessage {
    new public const int nMsgID = 86912426;

    private bool bSubMessageFlag;
    public int nErrorCode;
    public int nRewardClubK;

public Cmd_HorseRace_ClubKReward_Ans()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_ClubKReward_Ans";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nErrorCode);
    length += Serializer.GetIntLength(nRewardClubK);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nErrorCode);
    Serializer.SaveInt(stream, nRewardClubK);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ClubKReward_Ans.Load() - Invalid message identifier");
        }
    }

    // nErrorCode is read first, so the amount that follows always comes from the next int in the
    // stream.
    nErrorCode = Serializer.LoadInt(stream);
    nRewardClubK = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Has no payload: at top level it consists of the ID alone, and as a sub-message it has zero
/// length and writes nothing.
/// </summary>
public sealed class Cmd_HorseRace_CollectionTutorialCarrotGem_Req : IMessage {
    new public const int nMsgID = 98175978;

private bool bSubMessageFlag;

public Cmd_HorseRace_CollectionTutorialCarrotGem_Req()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_CollectionTutorialCarrotGem_Req";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }
    // Example: with the flag false the result is just the ID's int length; with it true the result
    // is 0.
    return length;
}

public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
}

public override void Load(BinaryReader stream)
{
    // Load only validates the ID; with the flag set it reads nothing and returns.
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_CollectionTutorialCarrotGem_Req.Load() - Invalid message identifier");
        }
    }
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
    }
}

/// <summary>
/// Carries an error code followed by four more ints, in declaration order.
/// </summary>
public sealed class Cmd_HorseRace_CollectionTutorialCarrotGem_Ans : IMessage {
    new public const int nMsgID = 38541802;

    private bool bSubMessageFlag;
    public int nErrorCode;
    public int nRewardCarrot;
    public int nRewardGem;
    public int nUserTotalCarrot;
    public int nUserTotalGem;

public Cmd_HorseRace_CollectionTutorialCarrotGem_Ans()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_CollectionTutorialCarrotGem_Ans";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    // The five ints follow the ID in this order; Save and Load use the same order, so a change
    // here must be made in all three.
    length += Serializer.GetIntLength(nErrorCode);
    length += Serializer.GetIntLength(nRewardCarrot);
    length += Serializer.GetIntLength(nRewardGem);
    length += Serializer.GetIntLength(nUserTotalCarrot);
    length += Serializer.GetIntLength(nUserTotalGem);

    return length;
}

public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nErrorCode);
    Serializer.SaveInt(stream, nRewardCarrot);
    Serializer.SaveInt(stream, nRewardGem);
    Serializer.SaveInt(stream, nUserTotalCarrot);
    Serializer.SaveInt(stream, nUserTotalGem);
}

public override void Load(BinaryReader stream)
{
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_CollectionTutorialCarrotGem_Ans.Load() - Invalid message identifier");
        }
    }

    nErrorCode = Serializer.LoadInt(stream);
    nRewardCarrot = Serializer.LoadInt(stream);
    nRewardGem = Serializer.LoadInt(stream);
    nUserTotalCarrot = Serializer.LoadInt(stream);
    nUserTotalGem = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries four ints followed by one bool.
/// </summary>
public sealed class Cmd_HorseRace_ChooseHorseLane_Req : IMessage {
    new public const int nMsgID = 23961018;

    private bool bSubMessageFlag;
    public int nHorseUniqueNo;
    public int nCardType;
    public int nCarrotUseCount;
    public int nGemUseCount;
    public bool bTutorialMode;

public Cmd_HorseRace_ChooseHorseLane_Req()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_ChooseHorseLane_Req";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nHorseUniqueNo);
    length += Serializer.GetIntLength(nCardType);
    length += Serializer.GetIntLength(nCarrotUseCount);
    length += Serializer.GetIntLength(nGemUseCount);

    // The trailing bool is sized through Serializer's boolean helper, so its counted size matches
    // what SaveBoolean writes instead of assuming a width here.
    length += Serializer.GetBooleanLength(bTutorialMode);
    return length;
}

public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nHorseUniqueNo);
    Serializer.SaveInt(stream, nCardType);
    Serializer.SaveInt(stream, nCarrotUseCount);
    Serializer.SaveInt(stream, nGemUseCount);

    // The bool is written last, after all four ints; Load reads it in the same final position.
    Serializer.SaveBoolean(stream, bTutorialMode);
}

public override void Load(BinaryReader stream)
{
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ChooseHorseLane_Req.Load() - Invalid message identifier");
        }
    }

    nHorseUniqueNo = Serializer.LoadInt(stream);
    nCardType = Serializer.LoadInt(stream);
    nCarrotUseCount = Serializer.LoadInt(stream);
    nGemUseCount = Serializer.LoadInt(stream);

    bTutorialMode = Serializer.LoadBoolean(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries an error code, an int, three longs, two ints and then a nested card, in that order.
/// </summary>
public sealed class Cmd_HorseRace_ChooseHorseLane_Ans : IMessage {
    new public const int nMsgID = 113563898;

    private bool bSubMessageFlag;
    public int nErrorCode;

    public int nChallengeResult;
    public long llRewardMoney1;
    public long llRewardMoney2;
    public long llUserTotalMoney;
    public int nUserTotalGem;
    public int nUserTotalCarrot;
    /// <summary>
    /// Created with the message so Save can always write a card; Load fills this existing object in
    /// place instead of replacing it.
    /// </summary>
    public HorseRace_HorseCard ChallengeCard = new HorseRace_HorseCard();

public Cmd_HorseRace_ChooseHorseLane_Ans()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_ChooseHorseLane_Ans";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nErrorCode);

    length += Serializer.GetIntLength(nChallengeResult);
    // The three money fields use the long helpers; counting one of them with GetIntLength would
    // make the length disagree with what SaveLong writes.
    length += Serializer.GetLongLength(llRewardMoney1);
    length += Serializer.GetLongLength(llRewardMoney2);
    length += Serializer.GetLongLength(llUserTotalMoney);
    length += Serializer.GetIntLength(nUserTotalGem);
    length += Serializer.GetIntLength(nUserTotalCarrot);
    length += Serializer.GetMessageLength(ChallengeCard);

    return length;
}

public override void Save(BinaryWriter stream)
{    
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nErrorCode);

    Serializer.SaveInt(stream, nChallengeResult);
    Serializer.SaveLong(stream, llRewardMoney1);
    Serializer.SaveLong(stream, llRewardMoney2);
    Serializer.SaveLong(stream, llUserTotalMoney);
    Serializer.SaveInt(stream, nUserTotalGem);
    Serializer.SaveInt(stream, nUserTotalCarrot);
    // The card is written after every scalar field, so it is read last as well.
    Serializer.SaveMessage(stream, ChallengeCard);
}

public override void Load(BinaryReader stream)
{
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_ChooseHorseLane_Ans.Load() - Invalid message identifier");
        }
    }

    nErrorCode = Serializer.LoadInt(stream);

    nChallengeResult = Serializer.LoadInt(stream);
    llRewardMoney1 = Serializer.LoadLong(stream);
    llRewardMoney2 = Serializer.LoadLong(stream);
    llUserTotalMoney = Serializer.LoadLong(stream);
    nUserTotalGem = Serializer.LoadInt(stream);
    nUserTotalCarrot = Serializer.LoadInt(stream);
    // Loaded into the existing ChallengeCard object in place, so any other reference to it sees
    // the new values.
    Serializer.LoadMessage(stream, ChallengeCard);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
    }
}

/// <summary>
/// Carries a single int after the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_Attendance_Sig : IMessage {
    new public const int nMsgID = 59782986;

    private bool bSubMessageFlag;
    public int nAttendanceCount;

public Cmd_HorseRace_Attendance_Sig()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

// 메시지 이름 반환
public override string GetName()
{
    return "Cmd_HorseRace_Attendance_Sig";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nAttendanceCount);

    return length;
}

// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nAttendanceCount);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_Attendance_Sig.Load() - Invalid message identifier");
        }
    }

    // The only payload field, read after the ID check, or first when the flag is set.
    nAttendanceCount = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
}
}

/// <summary>
/// Carries a single int after the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_Attendance_Req : IMessage {
    new public const int nMsgID = 264639178;

    private bool bSubMessageFlag;
public int nClientValue;

public Cmd_HorseRace_Attendance_Req()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

// 메시지 이름 반환
public override string GetName()
{
    return "Cmd_HorseRace_Attendance_Req";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nClientValue);

    return length;
}


// 주어진 바이트 배열에 현재 메시지를 기록한다.
public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Written through Serializer after the raw big-endian ID, mirroring the read in Load.
    Serializer.SaveInt(stream, nClientValue);
}

// 주어진 바이트 배열로부터 값을 읽어 현재 메시지를 설정한다.
public override void Load(BinaryReader stream)
{
    // nMsgID 확인
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_Attendance_Req.Load() - Invalid message identifier");
        }
    }

    nClientValue = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
    }
}

/// <summary>
/// Carries an error code, a bool and two ints, in that order.
/// </summary>
public sealed class Cmd_HorseRace_Attendance_Ans : IMessage {
    new public const int nMsgID = 131820762;

    private bool bSubMessageFlag;
    public int nErrorCode;

    public bool bStamp;
    public int nClientValue;
    public int nAttendanceCount;

public Cmd_HorseRace_Attendance_Ans()
{
    bSubMessageFlag = false;
}

public override int GetID()
{
    return nMsgID;
}

public override string GetName()
{
    return "Cmd_HorseRace_Attendance_Ans";
}

public override int GetLength()
{
    int length = 0;

    if (bSubMessageFlag == false)
    {
        length += Serializer.GetIntLength(nMsgID);
    }

    length += Serializer.GetIntLength(nErrorCode);

    // The bool sits between the error code and two ints, so its encoded width from Serializer
    // determines where nClientValue starts on the wire.
    length += Serializer.GetBooleanLength(bStamp);
    length += Serializer.GetIntLength(nClientValue);
    length += Serializer.GetIntLength(nAttendanceCount);

    return length;
}

public override void Save(BinaryWriter stream)
{
    // nMsgID 설정
    if (bSubMessageFlag == false)
    {
        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    Serializer.SaveInt(stream, nErrorCode);

    // Written in the same order GetLength counts and Load reads: error code, bool, then the two
    // ints.
    Serializer.SaveBoolean(stream, bStamp);
    Serializer.SaveInt(stream, nClientValue);
    Serializer.SaveInt(stream, nAttendanceCount);
}

public override void Load(BinaryReader stream)
{
    if (bSubMessageFlag == false)
    {
        if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID)
        {
            throw new XDRException("Cmd_HorseRace_Attendance_Ans.Load() - Invalid message identifier");
        }
    }

    nErrorCode = Serializer.LoadInt(stream);

    // Must be read before nClientValue and nAttendanceCount; reading the ints first would misplace
    // every value after the error code.
    bStamp = Serializer.LoadBoolean(stream);
    nClientValue = Serializer.LoadInt(stream);
    nAttendanceCount = Serializer.LoadInt(stream);
}

// [Internal Use] SetSubMessageFlag
public override void SetSubMessageFlag(bool bSubMessageFlag)
{
    this.bSubMessageFlag = bSubMessageFlag;
}

public override bool GetSubMessageFlag()
{
    return bSubMessageFlag;
    }
}
