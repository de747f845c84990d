using XDR;

/// <summary>
/// The race data of one horse, taken from the server's horse and jockey records: coat colour and
/// brightness, running style, bad habits (one flag per bit of nBadAct, indexed by BAD_TAG), top
/// speed, the jockey's whip hand and the horse's shown name.
/// </summary>
public class HorseData
{
    private Horse _horse;

    public string strHorseName = string.Empty;
    public COLOR_CODE eColor;
    public int nBrightness;
    public RUNNING_STYLE eHorseRunningStyle;
    public float fMaxSpeed;
    public bool[] aBadAct = new bool[32];
    public bool bUseRightHand;

    public void Init(Horse horse)
    {
        _horse = horse;
    }

    public void SetDataInfo(HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo)
    {
        // Horse names are shown through the data-name table keyed by the horse number, as in the
        // race-info panels.
        strHorseName = Global.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
        eColor = (COLOR_CODE)horseInfo.nColor;
        nBrightness = horseInfo.nColorBright;
        eHorseRunningStyle = (RUNNING_STYLE)horseInfo.nStyle;
        fMaxSpeed = horseInfo.fMaxSpeed;

        for (int i = 0; i < aBadAct.Length; ++i)
        {
            aBadAct[i] = (horseInfo.nBadAct & (1 << i)) != 0;
        }

        bUseRightHand = jockeyInfo.bUseRightHand;
    }
}
