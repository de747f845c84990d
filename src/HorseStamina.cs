using UnityEngine;

/// <summary>
/// The horse's stamina: the most it has (the server's fStamina for the horse) and what is left.
/// </summary>
public class HorseStamina : MonoBehaviour
{
    private Horse _horse;

    public float MaxStamina;
    public float CurStamina;

    public void Init(Horse horse)
    {
        _horse = horse;
    }
}
