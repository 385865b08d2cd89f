/*
 * Plays the game's music and effects through three AudioSources, looking each clip up by SoundType
 * in soundDatas. The instance is kept across scene loads, and when the saved Sound setting is 0 it
 * mutes all three sources as it wakes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide sound: music on bgm, a second track on bgm2 and one-shot effects, each clip found
/// by its SoundType; a saved Sound of 0 starts muted.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public List<SoundData> soundDatas;
    public AudioSource bgm;
    public AudioSource bgm2;
    public AudioSource effect;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        // Sound defaults to 1, so a player with no saved setting starts with sound on.
        if (PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            // The three sources must be set before Awake runs; the boot scene assigns them while
            // it is being built, before any script wakes.
            MuteAudio();
        }
    }

    private AudioClip GetClip(SoundType soundType)
    {
        foreach (SoundData soundData in soundDatas)
        {
            if (soundData.soundType == soundType)
            {
                return soundData.audioClip;
            }
        }
        // A SoundType with no SoundData entry gives a null clip; if a type is listed twice, the
        // first entry wins.
        return null;
    }

    public void PlayBgm(SoundType soundType, bool loop)
    {
        bgm.clip = GetClip(soundType);
        bgm.loop = loop;
        bgm.Play();
    }

    public void PlayBgm2(SoundType soundType, bool loop)
    {
        bgm2.clip = GetClip(soundType);
        bgm2.loop = loop;
        bgm2.Play();
    }

    public void PlayEffect(SoundType soundType)
    {
        effect.PlayOneShot(GetClip(soundType));
    }

    public void MuteAudio()
    {
        bgm.mute = true;
        bgm2.mute = true;
        effect.mute = true;
    }

    public void ListenAudio()
    {
        bgm.mute = false;
        bgm2.mute = false;
        effect.mute = false;
    }
}
