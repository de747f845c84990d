/*
 * Drives a horse's Animator from race and replay state. The constructor registers itself with the
 * horse and switches to the waiting controller. PlayStart swaps to the race controller and resets
 * the per-race fields. During a live race, OnRaceUpdate rolls random "RandNum" values on a timer
 * tied to the horse's strategy track, switches to ceremony values once the horse's game has ended,
 * and then scales playback speed. OnReplayUpdate instead takes whip events from recorded data and
 * shares SetSpeed with the live path.
 */
using UnityEngine;

public class AnimatorState {

    Horse horse;
    /// <summary>
    /// Set when a roll yields 1 in READY_SPURT or SPURT, and from then on it blocks further rolls
    /// in both tracks. PlayStart does not reset it.
    /// </summary>
    public bool lastWhip = false;

    /// <summary>
    /// Holds the track seen on the previous OnRaceUpdate. SetRandomNum compares it with the current
    /// track to restart the wait timer when the track changes.
    /// </summary>
    STRATEGY_TRACK racentState;

    /// <summary>
    /// Seconds left until the next roll. It counts down by SimFixedDeltaTime and is refilled with a
    /// value between 1 and 2.
    /// </summary>
    float waitTime;
    /// <summary>
    /// The winner's ceremony choice. A value of 0 means none has been picked yet; otherwise it is 1
    /// to 4, because the upper bound of the int Random.Range is exclusive.
    /// </summary>
    int ceremony;

    public AnimatorState(Horse _horse)
    {
        horse = _horse;
        horse.SetAnimatorState(this);

        horse.horseModel.Animator.runtimeAnimatorController = horse.waitController;
        horse.horseModel.Animator.SetBool("IsSimulator", true);
    }

    public void PlayStart()
    {
        horse.horseModel.Animator.runtimeAnimatorController = horse.raceController;
        horse.horseModel.Animator.SetBool("IsRaceStart", true);

        // Even split: rolls 0 to 49 give RandNum 0, and rolls 50 to 99 give 2.
        int num = Random.Range(0, 100);

        if (num < 50)
        {
            num = 0;
        }
        else
        {
            //뒤에서
            num = 2;
        }
        horse.horseModel.Animator.SetInteger("RandNum", num);

        racentState = STRATEGY_TRACK.NONE;
        // With waitTime at 0, the first SetRandomNum call after the start rolls at once.
        waitTime = 0f;
        ceremony = 0;
    }

    public void OnRaceUpdate()
    {
        // Nothing runs before the race clock starts, so racentState keeps its PlayStart value
        // until then.
        if (Global.Inst.Timer.playTime == 0f)
        {
            return;
        }

        // Random choices happen only when no skip time is pending, but speed and the stored track
        // still update during a skip.
        if (Global.Inst.RaceInfo.SkipTime <= 0f)
        {
            SetRandomNum();
        }

        SetSpeed();

        // Stored after SetRandomNum so the next call can detect a track change.
        racentState = horse.Strategy.StrategyTrack.eTrack;
    }

    private void SetRandomNum()
    {
        if (!horse.GameEnd)
        {
            // A changed track zeroes the timer, which forces an immediate roll below; otherwise
            // the timer counts down.
            if (racentState != horse.Strategy.StrategyTrack.eTrack)
            {
                waitTime = 0f;
            }
            else
            {
                waitTime -= Global.Inst.Timer.SimFixedDeltaTime;
            }

            bool bWait = false;

            // Example: if the timer is refilled with 1.5 and SimFixedDeltaTime is 0.02, the next
            // roll comes after 75 calls on an unchanged track.
            if (waitTime <= 0f)
            {
                waitTime = Random.Range(1f, 2f);
                bWait = true;
            }

            if (bWait)
            {
                if (horse.Strategy.StrategyTrack.eTrack == STRATEGY_TRACK.READY_SPURT)
                {
                    if (!lastWhip)
                    {
                        // READY_SPURT weights out of 100 are 32 for 0, 4 for 1, 32 for 2 and 32
                        // for 3. For example, a roll of 34 gives 1 and sets lastWhip.
                        int rand = Random.Range(0, 100);

                        if (rand < 32)
                        {
                            //앞(무대응)
                            rand = 0;
                        }
                        else if (rand < 36)
                        {
                            //앞(채찍)
                            rand = 1;
                        }
                        else if (rand < 68)
                        {
                            //뒤
                            rand = 2;
                        }
                        else
                        {
                            //뒤(채찍)
                            rand = 3;
                        }

                        if (rand == 1)
                            lastWhip = true;

                        horse.horseModel.Animator.SetInteger("RandNum", rand);
                    }
                }
                else if (horse.Strategy.StrategyTrack.eTrack == STRATEGY_TRACK.SPURT)
                {
                    if (!lastWhip)
                    {
                        // SPURT weights out of 100 are 30 for 0, 10 for 1, 30 for 2 and 30 for 3.
                        int rand = Random.Range(0, 100);

                        if (rand < 30)
                        {
                            //앞(무대응)
                            rand = 0;
                        }
                        else if (rand < 40)
                        {
                            //앞(채찍)
                            rand = 1;
                        }
                        else if (rand < 70)
                        {
                            //뒤
                            rand = 2;
                        }
                        else
                        {
                            //뒤(채찍)
                            rand = 3;
                        }

                        if (rand == 1)
                            lastWhip = true;

                        horse.horseModel.Animator.SetInteger("RandNum", rand);
                    }
                }
            }
        }
        else
        {
            //우승마는 세레모니 적용
            if (horse.CurGrade == 1)
            {
                // This branch does not use waitTime, so it rolls on every call. The winner's
                // ceremony value is picked once and kept, and each roll shows it with a 10%
                // chance, otherwise 0.
                if (ceremony == 0)
                {
                    ceremony = Random.Range(1, 5);
                }

                int num = Random.Range(0, 100);

                if (num < 90)
                {
                    num = 0;
                }
                else
                {
                    num = ceremony;
                }
                horse.horseModel.Animator.SetInteger("RandNum", num);
            }
            else
            {
                // After the game ends, horses other than the winner always get 0.
                horse.horseModel.Animator.SetInteger("RandNum", 0);
            }

            if (Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY)
            {
                // The CurSpeed parameter is fed only in the CEREMONY race state.
                horse.horseModel.Animator.SetFloat("CurSpeed", horse.Speed.CurSpeed);
            }
        }
    }

    public void OnReplayUpdate(RaceSlowView.Data data)
    {
        if (data.bLastWhip)
        {
            // A whip event sets 1 for right-handed riders and 3 otherwise.
            int num = 1;

            if (!horse.Data.bUseRightHand)
            {
                num = 3;
            }

            horse.horseModel.Animator.SetInteger("RandNum", num);
        }

        SetSpeed();
    }

    public void SetSpeed()
    {
		// Speed deviation from 14.5 is damped to 30%, then scaled by the animation delta and 2.6.
		// For example, CurSpeed 16.5 with SimDeltaAnimTime 1 gives (14.5 + 0.6) * 2.6 = 39.26. A
		// zero or negative animation delta freezes the animator.
		if( 0f < Global.Inst.Timer.SimDeltaAnimTime )
		{
        	horse.horseModel.Animator.speed = (14.5f + (horse.Speed.CurSpeed - 14.5f) * 0.3f) * Global.Inst.Timer.SimDeltaAnimTime * 2.6f;
		}
		else
		{
			horse.horseModel.Animator.speed = 0;
		}
    }
}
