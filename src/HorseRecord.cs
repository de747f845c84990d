using UnityEngine;

/// <summary>
/// Record keeping of one horse's run; the horse's finish time itself is Horse.record.
/// </summary>
public class HorseRecord : MonoBehaviour
{
    private Horse _horse;

    public void Init(Horse horse)
    {
        _horse = horse;
    }
}
