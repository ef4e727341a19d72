/*
 * Plays sounds by type on three sources, two for music and one for effects. Start applies the
 * saved switches, where 1, the default, means on and 0 mutes; the mute methods change only the
 * sources and write nothing to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public enum SoundType
{
    bgm,
    GameCompelter,
    GameOver,
    playButton,
    CloseWindows,
    ShaoZi,
    SeYou,
    YingFenShen,
    Qiang,
    Long,
    XiaYu,
    Feng,
    DaLing,
    GuangGuangWu,
    XiZao
}

public class SoundManager : Singleton1<SoundManager>
{
    public AudioSource bgm, bgm2, effect;
    public List<SoundData> soundDatas;

    void Start()
    {
        if (PlayerPrefs.GetInt("Bgm", 1) == 0)
        {
            MuteBgm();
        }
        if (PlayerPrefs.GetInt("Effect", 1) == 0)
        {
            MuteEffect();
        }
    }

    public void PlayBgm(SoundType soundType, bool loop)
    {
        Play(bgm, soundType, loop);
    }

    public void PlayBgm2(SoundType soundType, bool loop)
    {
        Play(bgm2, soundType, loop);
    }

    public void PlayEffect(SoundType soundType)
    {
        Play(effect, soundType, false);
    }

    private void Play(AudioSource source, SoundType soundType, bool loop)
    {
        // The first entry of the type wins; with none, nothing plays and the source keeps its old
        // clip.
        foreach (var item in soundDatas)
        {
            if (item.soundType == soundType)
            {
                source.clip = item.audioClip;
                source.loop = loop;
                source.Play();
                return;
            }
        }
    }

    /// <summary>
    /// Both music sources mute together, so music from PlayBgm2 follows the same switch.
    /// </summary>
    public void MuteBgm()
    {
        bgm.mute = true;
        bgm2.mute = true;
    }

    public void ListenBgm()
    {
        bgm.mute = false;
        bgm2.mute = false;
    }

    public void MuteEffect()
    {
        effect.mute = true;
    }

    public void ListenEffect()
    {
        effect.mute = false;
    }
}
