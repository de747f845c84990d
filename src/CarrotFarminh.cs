using UnityEngine;

// IMH¹öÀü ´çÂ÷, ¹øÈ£, ´Ü°¡ Ç¥½Ã¸È
public class CarrotFarminh : CarrotFarm {

    /// <summary>
    /// The open-farm effect is turned off here, and everything else is inherited.
    /// </summary>
    public override void OpenFarmEffect() { }
}
