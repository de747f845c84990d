using UnityEngine;

/// <summary>
/// The horse's speed in metres per race second. While racing the stream sets CurSpeed and NewSpeed
/// each step; SetSpeed works out the next speed itself only after the horse has finished, when it
/// eases down to a canter on the way out, and from AccelControl, which bad acts change.
/// </summary>
public class HorseSpeed : MonoBehaviour
{
    /// <summary>Deceleration after the finish, in metres per second per second.</summary>
    private const float EndDeceleration = 1.5f;
    /// <summary>The canter the horse eases down to after the finish.</summary>
    private const float EndSpeed = 5f;
    /// <summary>Deceleration while a Defiance bad act holds the horse back.</summary>
    private const float DefianceDeceleration = -3f;

    private Horse _horse;

    public float CurSpeed;
    public float PreSpeed;
    public float NewSpeed;
    public float GoalSpeed;
    public float AccelControl;
    public float BonusSpeed;
    public float LaneBonusSpeed;
    public float MaxBonusSpeed;

    public void Init(Horse horse)
    {
        _horse = horse;
    }

    /// <summary>
    /// Called when the horse is put on a new track: it stands still with no bonus.
    /// </summary>
    public void InitTrackData()
    {
        CurSpeed = 0f;
        PreSpeed = 0f;
        NewSpeed = 0f;
        GoalSpeed = 0f;
        AccelControl = 0f;
        BonusSpeed = 0f;
        LaneBonusSpeed = 0f;
        MaxBonusSpeed = 0f;
    }

    public void SetSpeed(float fDeltaTime)
    {
        PreSpeed = CurSpeed;

        if (_horse.GameEnd)
        {
            NewSpeed = Mathf.Max(Mathf.Min(CurSpeed, EndSpeed), CurSpeed - EndDeceleration * fDeltaTime);
        }
        else
        {
            NewSpeed = Mathf.Max(0f, CurSpeed + AccelControl * fDeltaTime);
        }
    }

    /// <summary>
    /// Defiance makes the horse hold back until it is cleared; MAX (passed on entering the final
    /// 200 m) clears any bad act.
    /// </summary>
    public void ExeBadAct(BAD_ACT badAct)
    {
        if (badAct == BAD_ACT.Defiance)
        {
            AccelControl = DefianceDeceleration;
        }
        else if (badAct == BAD_ACT.MAX)
        {
            AccelControl = 0f;
        }
    }
}
