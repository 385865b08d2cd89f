/*
 * Serializable pairing of a SoundType value with its audio clip.
 */
using UnityEngine;
[System.Serializable]
public class SoundData
{
    [SerializeField]
    public SoundType soundType;
    public AudioClip audioClip;

}
