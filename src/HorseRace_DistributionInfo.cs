/*
 * Encodes and decodes a distribution record as four ints, a long and a double. The order is
 * nBetType, nHorse1, nHorse2, nHorse3, llTotalBetMoney, dDistributionRatio. GetLength, Save and
 * Load each go through the fields in that order, using the int, long and double helpers that match
 * each field's type. The message id comes first unless the sub-message flag is set.
 */
using XDR;
using XDR.Translator;
using System.Net;
using System.IO;

public sealed class HorseRace_DistributionInfo : IMessage
{
    public const int nMsgID = 91863562;

    private bool bSubMessageFlag;

    public int nBetType = 0;
    public int nHorse1 = 0;
    public int nHorse2 = 0;
    public int nHorse3 = 0;
    /// <summary>
    /// A 64-bit amount, handled by the long helpers.
    /// </summary>
    public long llTotalBetMoney = 0;
    /// <summary>
    /// A double, handled by the double helpers. Default 0.
    /// </summary>
    public double dDistributionRatio = 0;

    public HorseRace_DistributionInfo()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_DistributionInfo";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nBetType);
        length += Serializer.GetIntLength(nHorse1);
        length += Serializer.GetIntLength(nHorse2);
        length += Serializer.GetIntLength(nHorse3);
        // The last two fields use the long and double size helpers, so the total is id + four int
        // sizes + one long size + one double size.
        length += Serializer.GetLongLength(llTotalBetMoney);
        length += Serializer.GetDoubleLength(dDistributionRatio);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nBetType);
        Serializer.SaveInt(stream, nHorse1);
        Serializer.SaveInt(stream, nHorse2);
        Serializer.SaveInt(stream, nHorse3);
        // The long and the double are written last, after the four ints. Load reads them back in
        // that same position.
        Serializer.SaveLong(stream, llTotalBetMoney);
        Serializer.SaveDouble(stream, dDistributionRatio);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before any of the six fields is assigned.
            if(nMessageID!=HorseRace_DistributionInfo.nMsgID)
            {
                throw new XDRException("HorseRace_DistributionInfo.Load() - Invalid message identifier");
            }
        }

        nBetType = Serializer.LoadInt(stream);
        nHorse1 = Serializer.LoadInt(stream);
        nHorse2 = Serializer.LoadInt(stream);
        nHorse3 = Serializer.LoadInt(stream);
        // The reads mirror Save exactly. Moving LoadLong or LoadDouble would misread every field
        // after it.
        llTotalBetMoney = Serializer.LoadLong(stream);
        dDistributionRatio = Serializer.LoadDouble(stream);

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
