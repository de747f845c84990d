using UnityEngine;

/// <summary>
/// Pairs a mission definition with the player's progress on it. userInfo is the same object held in
/// _myInfo's mission lists.
/// </summary>
public class MissionItemUserInfo
{
    public HorseRace_MissionMastInfo masterInfo;
    public HorseRace_MissionUserInfo userInfo;
}
