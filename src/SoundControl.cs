/*
 * Wraps the required AudioSource and keeps a stored volume apart from an on/off switch. While off,
 * the source stays at 0 and volume changes are only stored; turning it on restores the stored
 * volume. Awake takes the source's starting volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundControl : MonoBehaviour
{
	[HideInInspector]
	public AudioSource audioSource;
	private float					volume;
	private bool					on;
	
	protected virtual void Awake()
	{
		audioSource = GetComponent<AudioSource>();
		volume = audioSource.volume;
		on = true;
	}
	
	public float Volume
	{
		get { return volume; }
		set
		{
			volume = value;
			if (on)
				audioSource.volume = volume;
		}
	}
	
	public bool On
	{
		get { return on; }
		set
		{
			on = value;
			if (on)
				audioSource.volume = volume;
			else
				audioSource.volume = 0;
		}
	}
}
