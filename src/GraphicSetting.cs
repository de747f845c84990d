/*
 * Holds three weather presets (Sunny, Cloudy, Rainy) of fog, lighting, flare and lightmap values,
 * and applies one of them to the scene's RenderSettings and LightmapSettings. In the editor,
 * Update copies the scene's current lightmaps and light probes into the preset whose getLightmap
 * is ticked, then clears the tick. At run time, LoadComplete reads the race's weather type and
 * turns on only that preset's weatherObjects. It then picks one fogData slot from the truncated
 * fWaterContentRatio value and pushes that slot's values and the preset's lightmaps into the
 * global settings. OnDestroy drops the presets' object references.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GraphicSetting : MonoBehaviour
{
    /// <summary>
    /// One weather preset: fogData splits the weather's value range into ordered slots, and
    /// lightmapNear and lightmapFar are index-matched texture lists that Update fills and
    /// LoadComplete rebuilds into LightmapData.
    /// </summary>
    [System.Serializable]
    public struct Data
    {
        public FogData[] fogData;
        public float haloStrength;
        public float flareStrength;
        public float flareFadeSpeed;

        public GameObject[] weatherObjects;

        public bool getLightmap;
        public LightProbes lightProbes;
        public LightmapData[] lightmapData;
        public Texture2D[] lightmapNear;
        public Texture2D[] lightmapFar;
    }

    /// <summary>
    /// One slot's fog, ambient and skybox values; its sunGlow, when set, is switched on only while
    /// this slot is the one LoadComplete picked.
    /// </summary>
    [System.Serializable]
    public struct FogData
    {
        public bool fog;
        public Color fogColor;
        public FogMode fogMode;
        public float fogDensity;
        public float linearFogStart;
        public float linearFogEnd;
        public Color ambientLight;
        public Material skyboxMaterial;
        public GameObject sunGlow;
    }

    [System.Serializable]
    public struct LightmapIndexLink
    {
        public string name;
        public int id;
    }

    public Data Sunny;
    public Data Cloudy;
    public Data Rainy;

    private void OnDestroy()
    {
        DataDestroy(ref Sunny);
        DataDestroy(ref Cloudy);
        DataDestroy(ref Rainy);
    }

    /// <summary>
    /// Data is a struct, so it is passed by ref; clearing a copy would leave the component's own
    /// preset still holding the references. The fogData array and lightProbes themselves are kept.
    /// </summary>
    private void DataDestroy(ref Data data)
    {
        if (data.fogData != null)
        {
            for (int i = 0; i < data.fogData.Length; ++i)
            {
                data.fogData[i].skyboxMaterial = null;
                data.fogData[i].sunGlow = null;
            }
        }

        data.weatherObjects = null;

        data.lightmapData = null;
        data.lightmapNear = null;
        data.lightmapFar = null;
    }

    private void Update()
    {
        // ExecuteInEditMode makes Update run in the editor as well, and this guard limits the
        // capture to edit mode, so play mode never overwrites a preset.
        if (!Application.isPlaying)
        {
            Data temp = new Data();
            bool need = false;
            // Presets are tried in Sunny, Cloudy, Rainy order, so when several are ticked only the
            // first is captured this frame and the next one on a later editor update.
            if (this.Sunny.getLightmap)
            {
                // Copying the whole preset first keeps its fog and flare values; only the probe
                // and lightmap fields below are replaced.
                temp = this.Sunny;
                need = true;
            }
            else if (this.Cloudy.getLightmap)
            {
                temp = this.Cloudy;
                need = true;
            }
            else if (this.Rainy.getLightmap)
            {
                temp = this.Rainy;
                need = true;
            }

            if (need)
            {
                // The textures are copied out of each LightmapData so LoadComplete can build new
                // LightmapData objects from them; two scene lightmaps give two-element near and
                // far arrays.
                temp.lightProbes = LightmapSettings.lightProbes;
                temp.lightmapData = LightmapSettings.lightmaps;
                temp.lightmapNear = new Texture2D[temp.lightmapData.Length];
                temp.lightmapFar = new Texture2D[temp.lightmapData.Length];
                for (int i = 0; i < temp.lightmapData.Length; ++i)
                {
                    temp.lightmapNear[i] = temp.lightmapData[i].lightmapNear;
                    temp.lightmapFar[i] = temp.lightmapData[i].lightmapFar;
                }

                Renderer[] lightTarget = Resources.FindObjectsOfTypeAll<Renderer>();
                for (int i = 0; i < lightTarget.Length; ++i)
                {
                    if (lightTarget[i].lightmapIndex < 0)
                        continue;
                }
            }

            // The flags have not changed since the first check, so this picks the same preset that
            // filled temp; writing temp back with getLightmap cleared makes the capture one-shot.
            if (this.Sunny.getLightmap)
            {
                this.Sunny = temp;
                this.Sunny.getLightmap = false;
            }
            else if (this.Cloudy.getLightmap)
            {
                this.Cloudy = temp;
                this.Cloudy.getLightmap = false;
            }
            else if (this.Rainy.getLightmap)
            {
                this.Rainy = temp;
                this.Rainy.getLightmap = false;
            }
        }
    }

    /// <summary>
    /// weatherObjects and fogData of all three presets are iterated without null checks, so each
    /// must be assigned before this runs.
    /// </summary>
    public void LoadComplete()
    {
        Data Value;
        WEATHER_TYPE weatherType = Global.Inst.RaceInfo.GetCurrentWeatherType();
        // The integer part of fWaterContentRatio is what gets matched against the slot ranges
        // below; 7.9 becomes 7.
        int hour = (int)Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio;
        int startTime = 1;
        int endTime = 25;

        // Every preset's objects and sun glows are switched off first, so an unknown weather type,
        // which returns below, leaves none of them active and RenderSettings unchanged.
        for (int i = 0; i < Sunny.weatherObjects.Length; ++i)
        {
            Sunny.weatherObjects[i].SetActive(false);
        }

        for (int i = 0; i < Cloudy.weatherObjects.Length; ++i)
        {
            Cloudy.weatherObjects[i].SetActive(false);
        }

        for (int i = 0; i < Rainy.weatherObjects.Length; ++i)
        {
            Rainy.weatherObjects[i].SetActive(false);
        }                
       
        for (int i = 0; i < Sunny.fogData.Length; ++i)
        {
            if (Sunny.fogData[i].sunGlow != null)
                Sunny.fogData[i].sunGlow.SetActive(false);
        }
        for (int i = 0; i < Cloudy.fogData.Length; ++i)
        {
            if (Cloudy.fogData[i].sunGlow != null)
                Cloudy.fogData[i].sunGlow.SetActive(false);
        }
        for (int i = 0; i < Rainy.fogData.Length; ++i)
        {
            if (Rainy.fogData[i].sunGlow != null)
                Rainy.fogData[i].sunGlow.SetActive(false);
        }

        if ( weatherType == WEATHER_TYPE.SUNNY )
        {
            Value = Sunny;
            foreach ( GameObject obj in Sunny.weatherObjects )
            {
                obj.SetActive( true );
            }
            // Each weather owns an inclusive value range: 1–10 sunny, 11–14 cloudy, 15–25 rainy.
            startTime = 1;
            endTime   = 10;
        }
        else if ( weatherType == WEATHER_TYPE.CLOUDY )
        {
            Value = Cloudy;
            foreach ( GameObject obj in Cloudy.weatherObjects )
            {
                obj.SetActive( true );
            }
            startTime = 11;
            endTime   = 14;
        }
        else if ( weatherType == WEATHER_TYPE.RAINY )
        {
            Value = Rainy;
            foreach ( GameObject obj in Rainy.weatherObjects )
            {
                obj.SetActive( true );
            }
            startTime = 15;
            endTime   = 25;
        }
        else
        {
            return;
        }
        if (Value.fogData.Length != 0)
        {
            // range is the base slot width and surplus the leftover, given one each to the first
            // slots. Cloudy with two entries spans 4 values: range 2, surplus 0, so 11–12 pick
            // entry 0 and 13–14 entry 1.
            int range = (endTime - startTime + 1) / Value.fogData.Length;
            int surplus = (endTime - startTime + 1) - range * Value.fogData.Length;

            int fogDataIndex = 0;
            int totalFogDataCount = startTime;
            for (; fogDataIndex < Value.fogData.Length; ++fogDataIndex)
            {
                if (fogDataIndex < surplus)
                {
                    totalFogDataCount += range + 1;
                }
                else
                {
                    totalFogDataCount += range;
                }

                // The running total starts counting at startTime, so hour is compared against slot
                // boundaries. For sunny with the 4/3/3 split, an hour of 5 selects entry
                // 1.
                if (hour < totalFogDataCount)
                {
                    break;
                }
                startTime = totalFogDataCount;
            }
            // A value at or past the last boundary ends the loop with fogDataIndex equal to the
            // length, and the clamp maps it to the last entry; a value below startTime picks entry
            // 0.
            fogDataIndex = Mathf.Min(fogDataIndex, Value.fogData.Length - 1);

            RenderSettings.fog = Value.fogData[fogDataIndex].fog;
            RenderSettings.fogColor = Value.fogData[fogDataIndex].fogColor;
            RenderSettings.fogMode = Value.fogData[fogDataIndex].fogMode;
            RenderSettings.fogDensity = Value.fogData[fogDataIndex].fogDensity;
            RenderSettings.fogStartDistance = Value.fogData[fogDataIndex].linearFogStart;
            RenderSettings.fogEndDistance = Value.fogData[fogDataIndex].linearFogEnd;
            RenderSettings.ambientLight = Value.fogData[fogDataIndex].ambientLight;
            RenderSettings.skybox = Value.fogData[fogDataIndex].skyboxMaterial;

            if (Value.fogData[fogDataIndex].sunGlow != null)
                Value.fogData[fogDataIndex].sunGlow.SetActive(true);
        }

        RenderSettings.haloStrength = Value.haloStrength;
        RenderSettings.flareStrength = Value.flareStrength;
        RenderSettings.flareFadeSpeed = Value.flareFadeSpeed;

        LightmapSettings.lightProbes = Value.lightProbes;
        // The longer array sets the count: 3 near and 2 far textures make 3 LightmapData, the
        // third with only a near map.
        int length = Mathf.Max(Value.lightmapNear.Length, Value.lightmapFar.Length);
        LightmapData[] Values = new LightmapData[length];
        for (int i = 0; i < length; ++i)
        {
            Values[i] = new LightmapData();
            if (i < Value.lightmapNear.Length)
                Values[i].lightmapNear = Value.lightmapNear[i];
            if (i < Value.lightmapFar.Length)
                Values[i].lightmapFar = Value.lightmapFar[i]; 
        }
        LightmapSettings.lightmaps = Values;
    }
}
