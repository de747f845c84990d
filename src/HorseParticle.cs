/*
 * Controls all ParticleSystems under this object as one group. Init collects them, stops them and
 * stores each start rotation. StartParticle then restarts them with their rotation offset by a yaw
 * angle, and the other methods stop, pause or resume them. Init must run before the other methods,
 * because they loop over the array it fills.
 */
using UnityEngine;

public class HorseParticle : MonoBehaviour
{
    private ParticleSystem[] listParticle;
    private float[] listStartRot;
    public Transform Transform { get; private set; }

    void Awake()
    {
        Transform = this.transform;
    }

    public void Init()
    {

        listParticle = GetComponentsInChildren<ParticleSystem>();
		
        listStartRot = new float[listParticle.Length];
        for (int i = 0; i < listParticle.Length; ++i)
        {
            listParticle[i].Stop();

            // The base rotation is kept so each StartParticle adds to the original value rather
            // than to the last one.
            listStartRot[i] = listParticle[i].startRotation;
        }
    }
    void OnDestroy()
    {
        listParticle = null;
    }

    public void StartParticle(Vector3 rot)
    {
        for (int i = 0; i < listParticle.Length; ++i)
        {
            listParticle[i].Clear();
            // Converts yaw from degrees to radians; for example, rot.y of 90 adds π/2.
            listParticle[i].startRotation = listStartRot[i] + rot.y / 180f * Mathf.PI;
            listParticle[i].Play(true);
        }
    }

    public void ParticleStop()
    {
        for (int i = 0; i < listParticle.Length; ++i)
        {
            listParticle[i].Stop();
            listParticle[i].Clear();
        }
    }

    public void ParticlePause()
    {
        for (int i = 0; i < listParticle.Length; ++i)
        {
            listParticle[i].Pause();
        }
    }

    public void ParticlePlay()
    {
        for (int i = 0; i < listParticle.Length; ++i)
        {
            listParticle[i].Play();
        }
    }
}
