using UnityEngine;

/// <summary>
/// Animation event target that ends the race start cup animation.
/// </summary>
public class CupBasicAni : MonoBehaviour
{
    [SerializeField]
    protected RaceStartCupAni _raceStartCupAni;

    public void EndCupAni()
    {
        _raceStartCupAni.HideCupAni();
    }
}
