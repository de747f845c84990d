/*
 * Encodes and decodes one betting record as an int, a long and two ints, in the order
 * nBettingType, llBetCount, nHorse1, nHorse2. GetLength, Save and Load keep that order. When the
 * sub-message flag is clear, a leading message id is added.
 */
using XDR;
using XDR.Translator;
using System.Net;
using System.IO;

public sealed class HorseRace_BettingInfo : IMessage
{
    public const int nMsgID = 96963962;

    private bool bSubMessageFlag;

    public int nBettingType = 0;
    /// <summary>
    /// A 64-bit field, sized by GetLongLength and moved with SaveLong and LoadLong instead of the
    /// int helpers.
    /// </summary>
    public long llBetCount = 0;
    public int nHorse1 = 0;
    public int nHorse2 = 0;

    public HorseRace_BettingInfo()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_BettingInfo";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nBettingType);
        // The long sits between ints, so its size comes from GetLongLength, not GetIntLength.
        length += Serializer.GetLongLength(llBetCount);
        length += Serializer.GetIntLength(nHorse1);
        length += Serializer.GetIntLength(nHorse2);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nBettingType);
        // The long is written second. Load must read it in the same position, or every later int
        // would be read from shifted bytes.
        Serializer.SaveLong(stream, llBetCount);
        Serializer.SaveInt(stream, nHorse1);
        Serializer.SaveInt(stream, nHorse2);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any of the four fields is assigned.
            if(nMessageID!=HorseRace_BettingInfo.nMsgID)
            {
                throw new XDRException("HorseRace_BettingInfo.Load() - Invalid message identifier");
            }
        }

        nBettingType = Serializer.LoadInt(stream);
        // Read with LoadLong to match the SaveLong call in Save.
        llBetCount = Serializer.LoadLong(stream);
        nHorse1 = Serializer.LoadInt(stream);
        nHorse2 = Serializer.LoadInt(stream);

    }

    override public void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    override public bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}
