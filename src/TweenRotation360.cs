using UnityEngine;

/// <summary>
/// 360도 돌수 있게 해준다
/// 이유: 원래 NGUI에 쿼터니온 회전하면 360도가 넘는 회전이 어려워서 커스터마이징함
/// </summary>

[AddComponentMenu("NGUI/Tween/360Rotation")]
public class TweenRotation360 : TweenRotation
{
    /// <summary>
    /// Interpolating Euler vectors instead of quaternions lets a tween exceed 360 degrees. For
    /// example, 0 to 720 on z turns twice.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) 
    {
        cachedTransform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }
}
