/*
 * Returns the incoming direction unchanged on both branches, whether or not side movement is
 * enabled.
 */
using UnityEngine;

public class ControlForPassing : Controlling {

    public override Vector3 CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        if (Global.Inst.Starter.use_sidemove == 0)
        {
            return direction;
        }

        return direction;
    }
}
