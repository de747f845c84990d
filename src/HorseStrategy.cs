using UnityEngine;

/// <summary>
/// One running phase of a horse (start dash, saving stamina, middle, spurt, ceremony ...) and how
/// many metres it lasts. A length of 0 means the phase has no length of its own.
/// </summary>
public class StrategyTrack
{
    public STRATEGY_TRACK eTrack;
    public float fLength;

    public StrategyTrack(Horse horse, STRATEGY_TRACK track)
    {
        eTrack = track;
        fLength = 0f;
    }
}

/// <summary>
/// Holds the horse's current running phase. The start dash and the saving-stamina phase end once
/// their length has been run; the horse then asks for the next phase (Horse.StrategyEnd).
/// </summary>
public class HorseStrategy : MonoBehaviour
{
    private Horse _horse;
    private float _startLength;

    public StrategyTrack StrategyTrack;

    public void Init(Horse horse)
    {
        _horse = horse;
        StrategyTrack = new StrategyTrack(horse, STRATEGY_TRACK.NONE);
    }

    public void SetStrategy(StrategyTrack strategyTrack)
    {
        StrategyTrack = strategyTrack;
        _startLength = GetMoveLength();
    }

    /// <summary>
    /// Drops the current phase if it is of the given kind; the horse is then in no phase until the
    /// next SetStrategy.
    /// </summary>
    public void CancleStrategy(STRATEGY_TRACK eTrack)
    {
        if (StrategyTrack != null && StrategyTrack.eTrack == eTrack)
        {
            StrategyTrack = new StrategyTrack(_horse, STRATEGY_TRACK.NONE);
        }
    }

    private void Update()
    {
        if (_horse == null || !_horse.GameStart || _horse.GameEnd)
        {
            return;
        }

        if (StrategyTrack.eTrack != STRATEGY_TRACK.START_DASH && StrategyTrack.eTrack != STRATEGY_TRACK.SAVE_STAMINA)
        {
            return;
        }

        if (StrategyTrack.fLength <= GetMoveLength() - _startLength)
        {
            _horse.StrategyEnd(StrategyTrack.eTrack);
        }
    }

    private float GetMoveLength()
    {
        if (_horse == null || _horse.baseCenterPoint == null)
        {
            return 0f;
        }
        return _horse.baseCenterPoint.MoveLength;
    }
}
