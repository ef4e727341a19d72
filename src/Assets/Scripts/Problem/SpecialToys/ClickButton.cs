/*
 * Scripted ending for the bell button. It swaps scene objects, plays the bell sound, and runs the
 * teacher to TeacherRunEnd over 3 s. It then moves XiaoHuangRun along x only to XiaoHuangEnd over
 * 2 s, and only after that completes the level with an achievement name.
 */
using DG.Tweening;
using UnityEngine;

public class ClickButton : BaseProp
{
    public void Action()
    {
        CloseImage(GetObj("Button"));
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.DaLing);
        }
        OpenObj("ButtonNo");
        CloseObj("Ling");
        OpenObj("LingRing");
        CloseObj("MuscleMen");
        CloseObj("WeakMen");
        CloseObj("Teacher");
        OpenObj("TeacherRun");
        GetObj("TeacherRun").transform.DOMove(GetObj("TeacherRunEnd").transform.position,3).OnComplete(() => { CloseObj("TeacherRun");
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangRun");
            GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangEnd").transform.position.x, 2).OnComplete(() => {
                CloseObj("XiaoHuangRun"); GameCompelete("肌肉男&文弱男&老师向左侧跑，男主向右侧跑的截图，画面上方一个铃响");
            });
        });
    }
}
