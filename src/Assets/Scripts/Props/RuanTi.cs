/*
 * Chooses its outcome from which character pose is visible. With "XiaoHuang" shown,
 * "XiangHuangRuanDou" shakes, the teacher turns angry and the game is lost. With "XiaoHuangRight"
 * shown, "XiangHuangRuan" climbs along three waypoints and the game is won.
 */
using DG.Tweening;
using UnityEngine;

public class RuanTi : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (GetObj("XiaoHuang").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiangHuangRuanDou");
            // The rotation shakes only around z, by up to 15 degrees, with 3 vibrations over one
            // second.
            GetObj("XiangHuangRuanDou").transform.DOShakeRotation(1, new Vector3(0, 0, 15), 3, 90, true).OnComplete(()=> {
                CloseObj("XiangHuangRuanDou");
                OpenObj("XiaoHuang");
                CloseObj("Teacher");
                OpenObj("TeacherAngry");
                GameOver("");
            });
        }

        // This is a separate if rather than an else, so it is tested right after the first branch
        // has started its tween.
        if (GetObj("XiaoHuangRight").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiaoHuangRight");
            OpenObj("XiangHuangRuan");
            // Three chained tweens run through OnComplete: up in Y to End1 over 2s, across in X to
            // End2 over 1s, then in Y to End3 over 2s, five seconds in total. Each single-axis
            // move keeps the other coordinates.
            GetObj("XiangHuangRuan").transform.DOMoveY(GetObj("XiangHuangRuanEnd1").transform.position.y, 2).
                OnComplete(()=> {
                    GetObj("XiangHuangRuan").transform.DOMoveX(GetObj("XiangHuangRuanEnd2").transform.position.x, 1).
                    OnComplete(()=> {
                        GetObj("XiangHuangRuan").transform.DOMoveY(GetObj("XiangHuangRuanEnd3").transform.position.y, 2).
                        OnComplete(()=> {
                            CloseObj("XiangHuangRuan");
                            OpenObj("XiaoHuang2");
                            GameCompelete("男主_右侧面_爬软梯状，在软梯上");
                        });
                    });
            });
        }
    }
}
