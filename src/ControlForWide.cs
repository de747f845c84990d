/*
 * Returns the incoming direction unchanged whatever use_sidemove is set to. OnAwake is an empty
 * override, and the timer fields take no part in the result.
 */
using UnityEngine;

public class ControlForWide : Controlling {

    private float vibration;

    private float stayTimer;
    private float curTimer;

    protected override void OnAwake()
    {
    }

    public override Vector3 CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        if (Global.Inst.Starter.use_sidemove == 0)
        {
            return direction;
        }

        return direction;
    }
}
