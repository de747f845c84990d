using UnityEngine;

/// <summary>
/// The simulator's shared objects, kept under GlobalRaceInfo across races: the horse models with
/// their dressing resources (model) and the race sounds (sound). Init takes them back from the
/// finished paddock or race and silences them before the next one is built.
/// </summary>
public class SimulatorData : MonoBehaviour
{
    public SimulatorModel model;
    public SimulatorSound sound;

    public void Init()
    {
        model.Init();
        sound.Init();
    }
}
