/*
 * Encodes and decodes a single error code as one int. The message id comes first unless the
 * sub-message flag is set.
 */
using XDR;
using XDR.Translator;
using System.Net;
using System.IO;

public sealed class HorseRace_Common : IMessage
{
    public const int nMsgID = 104089978;

    private bool bSubMessageFlag;

    /// <summary>
    /// Defaults to 0 until it is set or loaded.
    /// </summary>
    public int nErrorCode = 0;

    public HorseRace_Common()
    {
        bSubMessageFlag=false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public string GetName()
    {
        return "HorseRace_Common";
    }

    override public int GetLength()
    {
        int length = 0;

        if(!bSubMessageFlag)
        {
            // When standalone, the length is the id size plus one int size. Otherwise it is just
            // the int.
            length += Serializer.GetIntLength(nMsgID);
        }
        
        length += Serializer.GetIntLength(nErrorCode);

        return length;
    }

    override public void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, nErrorCode);
    }

    override public void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int nMessageID=IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws and leaves nErrorCode unchanged.
            if(nMessageID!=HorseRace_Common.nMsgID)
            {
                throw new XDRException("HorseRace_Common.Load() - Invalid message identifier");
            }
        }

        // The only field, so it is read directly after the optional id.
        nErrorCode = Serializer.LoadInt(stream);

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
