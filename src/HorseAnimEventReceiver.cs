/*
 * Spawns pooled hoof-step particle effects for one horse, driven by the animation's step events.
 * InitParticles picks dust or grass prefabs from the ground type of the race place's map data and
 * parents the instances under the race border. It builds a base pool, filled only when
 * fWaterContentRatio is below 20, and an add pool. Each step event fires the next add particle at
 * that hoof, and the front-right step also fires the next base particle at the horse itself; both
 * pools are used round-robin. Update stops the base particles when showBaseEffect changes, and
 * pauses or resumes both pools as the simulation's fixed delta time reaches or leaves zero.
 */
using UnityEngine;

[AddComponentMenu("Animation/Horse/EventReceiver")]
public class HorseAnimEventReceiver : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake; OnLoop and OnStep use its rotation and euler angles to orient the effects.
    /// </summary>
    [HideInInspector] public Transform Transform = null;

    public bool showBaseEffect = false;
    public bool showAddEffect = false;
    bool curShowBaseEffect = false;
    bool preShowBaseEffect = false;

    public GameObject dustBaseEffect = null;
    public int dustBaseCount = 0;
    /// <summary>
    /// InitParticles replaces this array for dust or grass ground; for any other ground type the
    /// serialized contents stay.
    /// </summary>
    [SerializeField] HorseParticle[] baseParticles = null;    

    public GameObject dustAddEffect = null;    
    public int dustAddCount = 0;
    [SerializeField] HorseParticle[] addParticles = null;
    /// <summary>
    /// Next pool slot to fire; it advances after each use, wraps to 0 and is reset by
    /// InitParticles.
    /// </summary>
    int useBaseIndex = 0;
    int useAddIndex = 0;

    [SerializeField] Transform trFrontLeft = null;
    [SerializeField] Transform trFrontRight = null;
    [SerializeField] Transform trBackLeft = null;
    [SerializeField] Transform trBackRight = null;

    [SerializeField] GameObject[] charistmasObject = null;

    public GameObject grassBaseEffect = null;
    public int grassBaseCount = 0;
    public GameObject grassAddEffect = null;
    public int grassAddCount = 0;
    GROUND_TYPE groundType;

    /// <summary>
    /// Last seen SimFixedDeltaTime, seeded in Awake so the first Update does not read the starting
    /// value as a pause or a resume.
    /// </summary>
    float preDeltaTime = 0;

    void Awake()
    {
        this.Transform = transform;

        preDeltaTime = Global.Inst.Timer.SimFixedDeltaTime;
    }

    // Use this for initialization
    void Start()
    {
        preShowBaseEffect = showBaseEffect;
        InitParticles();
    }

    private void OnDestroy()
    {        
        dustBaseEffect = null;
        dustAddEffect = null;
        grassBaseEffect = null;
        grassAddEffect = null;
    }

    /// <summary>
    /// Deactivates every charistmasObject entry whatever bValue is; the array must be non-null.
    /// </summary>
    public void InitObject(bool bValue)
    {
        for (int i = 0; i < this.charistmasObject.Length; i++)
        {
            this.charistmasObject[i].SetActive(false);
        }
    }

    /// <summary>
    /// Without a RaceBorder this returns with both pools and indexes untouched. Particles go under
    /// RaceBorder.particles, or under the border's own transform when that is null.
    /// </summary>
    public void InitParticles()
    {
        if (Global.Inst.RaceInfo.RaceBorder == null)
        {
            return;
        }

        groundType = Storage.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).ground;
        Transform parent = Global.Inst.RaceInfo.RaceBorder.particles;
        if (parent == null)
        {
            parent = Global.Inst.RaceInfo.RaceBorder.transform;
        }

        if (groundType == GROUND_TYPE.DUST)
        {
            this.baseParticles = new HorseParticle[this.dustBaseCount];
            this.addParticles = new HorseParticle[this.dustAddCount];
            // At a fWaterContentRatio of 20 or more the base array keeps its length but every slot
            // stays null, so OnLoop stops at its null check and no base effect shows.
            if (20 > Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio)
            {
                for (int i = 0; i < this.baseParticles.Length; i++)
                {
                    GameObject obj = Instantiate(this.dustBaseEffect) as GameObject;
                    this.baseParticles[i] = obj.GetComponent<HorseParticle>();
                    if (this.baseParticles[i] != null)
                    {
                        this.baseParticles[i].Transform.parent = parent;
                        if (this.baseParticles[i] != null)
                        {
                            this.baseParticles[i].Init();
                        }
                    }
                }
            }
            for (int i = 0; i < this.addParticles.Length; i++)
            {
                GameObject obj = Instantiate(this.dustAddEffect) as GameObject;
                this.addParticles[i] = obj.GetComponent<HorseParticle>();
                if (this.addParticles[i] != null)
                {
                    this.addParticles[i].Transform.parent = parent;
                    if (this.addParticles[i] != null)
                    {
                        this.addParticles[i].Init();
                    }
                }
            }
        }
        else if (groundType == GROUND_TYPE.GRASS)
        {
            this.baseParticles = new HorseParticle[this.grassBaseCount];
            this.addParticles = new HorseParticle[this.grassAddCount];
            if (20 > Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio)
            {
                for (int i = 0; i < this.baseParticles.Length; i++)
                {
                    GameObject obj = Instantiate(this.grassBaseEffect) as GameObject;
                    this.baseParticles[i] = obj.GetComponent<HorseParticle>();
                    if (this.baseParticles[i] != null)
                    {
                        this.baseParticles[i].Transform.parent = parent;
                        if (this.baseParticles[i] != null)
                        {
                            this.baseParticles[i].Init();
                        }
                    }
                }
            }
            for (int i = 0; i < this.addParticles.Length; i++)
            {
                GameObject obj = Instantiate(this.grassAddEffect) as GameObject;
                this.addParticles[i] = obj.GetComponent<HorseParticle>();
                if (this.addParticles[i] != null)
                {
                    this.addParticles[i].Transform.parent = parent;
                    if (this.addParticles[i] != null)
                    {
                        this.addParticles[i].Init();
                    }
                }
            }
        }

        // Both indexes restart at 0 so they fall inside the newly sized arrays.
        useBaseIndex = 0;
        useAddIndex = 0;        
    }

    /// <summary>
    /// Only a false argument does anything: subtracting (0,-1000,0) adds 1000 to y, so each
    /// particle is raised 1000 units and stopped. A true argument leaves the particles as they are.
    /// </summary>
    public void BaseEffectActive(bool active)
    {
        if (active) return;
        if (baseParticles != null)
        {
            for (int i = 0; i < baseParticles.Length; i++)
            {
                if (baseParticles[i] == null)
                {
                    continue;
                }
                baseParticles[i].Transform.position -= new Vector3(0, -1000, 0);
                baseParticles[i].ParticleStop();
            }
        }
    }

    public void AddEffectActive(bool active)
    {
        if (active) return;
        if (addParticles != null)
        {
            for (int i = 0; i < addParticles.Length; i++)
            {
                if (addParticles[i] == null)
                {
                    continue;
                }
                addParticles[i].Transform.position -= new Vector3(0, -1000, 0);
                addParticles[i].ParticleStop();
            }
        }
    }

    /// <summary>
    /// Called by name from animation events, and the int argument is not read. Every step,
    /// including the base effect fired from the front-right step, is gated by showAddEffect.
    /// </summary>
    void OnFrontLeftStep(int arg)
    {
        if (!this.showAddEffect)
        {
            return;
        }

        this.OnStep(this.trFrontLeft);
    }

    void OnFrontRightStep(int arg)
    {
        if (!this.showAddEffect)
        {
            return;
        }

        this.OnStep(this.trFrontRight);
        // The base effect fires once per front-right step, at the horse's own position rather than
        // at a hoof, so its rate follows that one step.
        this.OnLoop(Transform);
    }

    void OnBackLeftStep(int arg)
    {
        if (!this.showAddEffect)
        {
            return;
        }

        this.OnStep(this.trBackLeft);
    }

    void OnBackRightStep(int arg)
    {
        if (!this.showAddEffect)
        {
            return;
        }

        this.OnStep(this.trBackRight);
    }

    void OnLoop(Transform trans)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so
        // animation events that still reach a destroyed horse return here.
        if (this == null)
        {
            return;
        }

        // No effects fire while the start timer is zero or during the ceremony.
        if (Global.Inst.Starter.timer == 0)
        {
            return;
        }

        if (Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY)
        {
            return;
        }

        if (showBaseEffect && baseParticles != null)
        {
            // A null slot returns before the index advances, so the same slot is checked again on
            // every later call.
            if (baseParticles.Length == 0)
            {
                return;
            }

            if (baseParticles[useBaseIndex] == null)
            {
                return;
            }

            if (groundType == GROUND_TYPE.DUST)
            {
                baseParticles[useBaseIndex].Transform.position = trans.position;
                // The 270° X tilt is set locally first, then the horse's rotation is applied on
                // top of the resulting world rotation, so the effect is turned by the horse's
                // heading.
                baseParticles[useBaseIndex].Transform.localEulerAngles = new Vector3(270, 0, 0);
                baseParticles[useBaseIndex].Transform.rotation = Transform.rotation * baseParticles[useBaseIndex].Transform.rotation;
                baseParticles[useBaseIndex].StartParticle(baseParticles[useBaseIndex].Transform.eulerAngles);
            }
            else if (groundType == GROUND_TYPE.GRASS)
            {
                baseParticles[useBaseIndex].Transform.position = trans.position;
                baseParticles[useBaseIndex].Transform.localEulerAngles = new Vector3(270, 0, 0);
                baseParticles[useBaseIndex].Transform.rotation = Transform.rotation * baseParticles[useBaseIndex].Transform.rotation;
                baseParticles[useBaseIndex].StartParticle(baseParticles[useBaseIndex].Transform.eulerAngles);
            }

            // The index advances even when the ground type is neither dust nor grass and nothing
            // fired; with 3 slots it runs 0, 1, 2, 0.
            useBaseIndex++;
            if (this.baseParticles.Length <= useBaseIndex)
            {
                useBaseIndex = 0;
            }
        }      
    }

    void OnStep(Transform trans)
    {
        if (this == null)
        {
            return;
        }

        if (trans == null)
        {
            return;
        }

        if (Global.Inst.Starter.timer == 0)
        {
            return;
        }

        if (Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY)
        {
            return;
        }

        if (showAddEffect)
        {
            if(addParticles == null)
            {
                return;
            }
            if(addParticles.Length == 0)
            {
                return;
            }
            if(addParticles[useAddIndex] == null)
            {
                return;
            }

            if (groundType == GROUND_TYPE.DUST)
            {
                // The height is pinned at 0.02 while x and z follow the hoof, so the effect sits
                // just above y = 0 whatever the hoof height. Unlike OnLoop, StartParticle gets the
                // horse's euler angles instead of the particle's.
                addParticles[useAddIndex].Transform.position = new Vector3(trans.position.x, 0.02f, trans.position.z);
                addParticles[useAddIndex].Transform.localEulerAngles = new Vector3(270, 0, 0);
                addParticles[useAddIndex].Transform.rotation = Transform.rotation * addParticles[useAddIndex].Transform.rotation;
                addParticles[useAddIndex].StartParticle(Transform.eulerAngles);
            }
            else if (groundType == GROUND_TYPE.GRASS)
            {
                addParticles[useAddIndex].Transform.position = new Vector3(trans.position.x, 0.02f, trans.position.z);
                addParticles[useAddIndex].Transform.localEulerAngles = new Vector3(270, 0, 0);
                addParticles[useAddIndex].Transform.rotation = Transform.rotation * addParticles[useAddIndex].Transform.rotation;
                addParticles[useAddIndex].StartParticle(Transform.eulerAngles);
            }

            useAddIndex++;
            if (this.addParticles.Length <= useAddIndex)
            {
                useAddIndex = 0;
            }
        }
    }

    void Update()
    {
        // Reacts to a change in either direction and passes curShowBaseEffect, which this class
        // leaves false, so the base pool is stopped and raised on every change.
        if (preShowBaseEffect != showBaseEffect)
        {
            preShowBaseEffect = showBaseEffect;
            BaseEffectActive(curShowBaseEffect);
        }

        // Only transitions act: a drop to zero pauses both pools, a rise from zero resumes them,
        // and a steady value does nothing. Going 0.02 then 0 pauses once, and staying at 0 does
        // not pause again.
        if (preDeltaTime != 0 && Global.Inst.Timer.SimFixedDeltaTime == 0)
        {
            AllPause();
        }
        else if (preDeltaTime == 0 && Global.Inst.Timer.SimFixedDeltaTime != 0)
        {
            AllRestart();
        }
        preDeltaTime = Global.Inst.Timer.SimFixedDeltaTime;
    }

    public void AllPause()
    {
        if (baseParticles != null)
        {
            for (int i = 0; i < baseParticles.Length; i++)
            {
                if (baseParticles[i] == null)
                {
                    continue;
                }
                baseParticles[i].ParticlePause();
            }
        }
        if (addParticles != null)
        {
            for (int i = 0; i < addParticles.Length; i++)
            {
                if (addParticles[i] == null)
                {
                    continue;
                }
                addParticles[i].ParticlePause();
            }
        }
    }

    public void AllRestart()
    {
        // During the ceremony, time resuming leaves the particles paused.
        if (Global.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY)
        {
            return;
        }

        if (baseParticles != null)
        {
            for (int i = 0; i < baseParticles.Length; i++)
            {
                if (baseParticles[i] == null)
                {
                    continue;
                }
                baseParticles[i].ParticlePlay();
            }
        }
        if (addParticles != null)
        {
            for (int i = 0; i < addParticles.Length; i++)
            {
                if (addParticles[i] == null)
                {
                    continue;
                }
                addParticles[i].ParticlePlay();
            }
        }
    }
}
