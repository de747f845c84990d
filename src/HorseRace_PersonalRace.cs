/// <summary>
/// Declares no members; HorseRace_MyPersonalRace only keeps a list of them.
/// </summary>
public class HorseRace_PersonalRace
{
}
