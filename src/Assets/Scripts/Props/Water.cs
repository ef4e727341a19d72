/*
 * Polls every frame. bgm2 is paused while both "Water1" and "Water2" are hidden, and restarted
 * with XiZao looping while either one is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Water : BaseProp
{
    private void Update()
    {
        if (!GetObj("Water1").activeSelf && !GetObj("Water2").activeSelf) {
            if (SoundManager.Instance.bgm2.isPlaying) {
                SoundManager.Instance.bgm2.Pause();
            }


        } else {
            if (!SoundManager.Instance.bgm2.isPlaying)
            {
                SoundManager.Instance.PlayBgm2(SoundType.XiZao,true);
            }
        }
    }

}
