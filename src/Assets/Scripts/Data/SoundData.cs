/*
 * Serializable pairing of a SoundType with the audio clip played for it.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundData
{
    [SerializeField]
    public SoundType soundType;
    public AudioClip audioClip;
}
