/*
 * Sets the particle emission rate from the race's water content once, at Start. Water content from
 * 20 to 25 maps linearly onto the range minEmissionRate to maxEmissionRate.
 */
using UnityEngine;

public class WaterContentEffect : MonoBehaviour
{
    private ParticleSystem particleSystem;
    private float minWaterContent = 20f;
    private float maxWaterContent = 25f;
    public float minEmissionRate;
    public float maxEmissionRate;

    void Start()
    {
        particleSystem = gameObject.GetComponent<ParticleSystem>();

        if (particleSystem == null)
            return;

        // Example: water content 23 gives ratio 3 out of 5, so rate = min + 0.6 * (max - min).
        // Values below 20 or above 25 clamp to the ends of the range.
        float ratio = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio - minWaterContent;
        ratio = Mathf.Clamp(ratio, 0f, maxWaterContent - minWaterContent);  

        float rate = ratio * (maxEmissionRate - minEmissionRate) / (maxWaterContent - minWaterContent);
        rate += minEmissionRate;

        particleSystem.emissionRate = rate;
    }
}
