/*
 * Keeps one shared AudioSource and clip table so any code can play a sound effect by index through
 * the static PlaySound, which needs Awake to have run first. Awake creates the source, copies the
 * inspector clips into the static array and plays each once while muted at zero volume; Start
 * schedules MuteOff three seconds later to restore volume and drop the inspector array.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EffectManager : MonoBehaviour
{
	[NonSerialized]
	public static AudioClip[] audioClips;

	[NonSerialized]
	public static AudioSource audioSource;

	public AudioClip[] auxAudioClips;

	public EffectManager()
	{
	}

	public virtual void Awake()
	{
		this.gameObject.AddComponent(typeof(AudioSource));
		EffectManager.audioSource = (AudioSource)this.GetComponent(typeof(AudioSource));
		EffectManager.audioClips = new AudioClip[UnityScript.Lang.Extensions.get_length(this.auxAudioClips)];
		EffectManager.audioSource.volume = 0f;
		this.GetComponent<AudioSource>().mute = true;
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(this.auxAudioClips); i++)
		{
			EffectManager.audioClips[i] = this.auxAudioClips[i];
			this.auxAudioClips[i] = null;
			// Index i is the id later passed to PlaySound, so the inspector order of auxAudioClips
			// defines the sound ids.
			EffectManager.PlaySound(i);
		}
	}

	public virtual void Start()
	{
		this.Invoke("MuteOff", 3f);
	}

	public static void PlaySound(int soundId)
	{
		EffectManager.audioSource.PlayOneShot(EffectManager.audioClips[soundId]);
	}

	public virtual void MuteOff()
	{
		this.GetComponent<AudioSource>().mute = false;
		EffectManager.audioSource.volume = 1f;
		this.auxAudioClips = null;
	}

	public virtual void Main()
	{
	}
}
