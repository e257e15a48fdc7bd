/*
 * Plays looping music and one-shot clips through one shared AudioSource. Awake adds the source,
 * moves the inspector-assigned clips into a static array and sets full volume. After that, the
 * static Play, PlayOnce, Stop and Volume methods can be called from any class, so Awake must run
 * before any of them.
 */
using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MusicManager : MonoBehaviour
{
	[NonSerialized]
	public static AudioClip[] audioClips;

	[NonSerialized]
	public static AudioSource audioSource;

	public AudioClip[] auxAudioClips;

	public virtual void Awake()
	{
		gameObject.AddComponent(typeof(AudioSource));
		audioSource = (AudioSource) GetComponent(typeof(AudioSource));
		// Each Awake replaces both statics, so the clips of the instance that woke last are the
		// ones used.
		audioClips = new AudioClip[UnityScript.Lang.Extensions.get_length(auxAudioClips)];
		int i = 0;
		for (; i < UnityScript.Lang.Extensions.get_length(auxAudioClips); i++)
		{
			audioClips[i] = auxAudioClips[i];
			auxAudioClips[i] = null;
		}

		auxAudioClips = null;
		audioSource.loop = true;
		Volume(1);
	}

	public static void Play(int soundId)
	{
		audioSource.loop = true;
		// soundId indexes audioClips directly, so it must be between 0 and the clip count minus
		// one.
		audioSource.clip = audioClips[soundId];
		audioSource.Play();
	}

	public static void PlayOnce(int soundId)
	{
		audioSource.loop = false;
		audioSource.clip = audioClips[soundId];
		audioSource.Play();
	}

	public static void Stop()
	{
		audioSource.Stop();
	}

	public static void Volume(float vol)
	{
		audioSource.volume = vol;
	}

	public virtual void Main()
	{
	}
}
