using UnityEngine;
using MessageCommonRead;

/// <summary>
/// Pairs a mission definition with the player's progress on it.
/// </summary>
public class MissionItemUserInfo
{
    public HorseRace_MissionMastInfo masterInfo;
    public HorseRace_MissionUserInfo userInfo;
}
