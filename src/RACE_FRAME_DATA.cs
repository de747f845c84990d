using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 경주 실제 데이터
/// </summary>
public class RACE_FRAME_DATA
{
    /// <summary>
    /// Race time this frame's horse positions belong to.
    /// </summary>
    public float fRaceTime;
    public List<HORSE_POS> listHorsePos = new List<HORSE_POS>();
}
