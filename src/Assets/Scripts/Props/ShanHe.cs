/*
 * Handles two items and a direct click, all of which run a timed animation before the game ends.
 * Item 20324 (through ConstainIdOver) and the click each end in a loss. Item 20325 brings in
 * "TeacherShen" and ends in a win.
 */
using UnityEngine;

public class ShanHe : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(20324, ShowQianMi);
        ConstainIdOver(20325, ShowQianMiGun);
    }

    private void ShowQianMi()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangShen2");
        StartCoroutine(Delety(0.5f, () => {
            // The Animator is enabled only after the half-second delay, so the pose first appears
            // still and then animates. GameOver follows one second later.
            GetObj("XiaoHuangShen2").GetComponent<Animator>().enabled = true;
            StartCoroutine(Delety(1, () => {
                GameOver("江河社稷图前男主正在缩小&手里有张钱");
            }));
        }));
    }

    /// <summary>
    /// Timeline: "XiaoHuangDiao" at 0s, "TeacherShen" at 0.5s, its Animator at 1s, and
    /// GameCompelete at 2s.
    /// </summary>
    private void ShowQianMiGun()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangDiao");
        StartCoroutine(Delety(0.5f, () => {
            OpenObj("TeacherShen");
            StartCoroutine(Delety(0.5f, () => {
                GetObj("TeacherShen").GetComponent<Animator>().enabled = true;
                StartCoroutine(Delety(1, () => {
                    GameCompelete("江河社稷图前班主任正在缩小");
                }));
            }));
            
        }));
    }

    /// <summary>
    /// This click path checks and clears isGameStart itself, so repeated clicks during the
    /// 1.5-second sequence are ignored.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangShen");
        StartCoroutine(Delety(0.5f, ()=> {
            GetObj("XiaoHuangShen").GetComponent<Animator>().enabled = true;
            StartCoroutine(Delety(1, () => {
                GameOver("");
            }));
        }));
    }
    
}
