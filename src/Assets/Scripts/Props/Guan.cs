/*
 * Receives clicks directly through IPointerClickHandler. If "GuanMu" is visible,
 * "XiangHuangPaHave2" tweens down for two seconds and the game is lost. Otherwise, if "GuanTie" is
 * visible, looping music starts and the ShowGuan frame coroutine runs. Both paths clear
 * isGameStart first, so no other prop reacts in the meantime.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Guan : BaseProp, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (GetObj("GuanMu").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiangHuangPaHave");
            OpenObj("XiangHuangPaHave2");
            GetObj("XiangHuangPaHave2").transform.DOMove(GetObj("XiangHuangDown").transform.position, 2).
                OnComplete(() => { 
                    CloseObj("XiangHuangPaHave2");
                    OpenObj("XiangHuangDown");
                    GameOver();
                });
            // The return keeps the "GuanTie" branch from also running when both objects are
            // active.
            return;
        }
        if (GetObj("GuanTie").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            // SoundManager.Instance is checked for null so the sequence still runs when no sound
            // manager exists.
            if (SoundManager.Instance != null) {
                SoundManager.Instance.PlayBgm2(SoundType.GuangGuangWu, true);
            }
            StartCoroutine(ShowGuan());
        }
    }

    /// <summary>
    /// Steps through frame objects at 0.2-second intervals, about one second in total. It then
    /// pauses bgm2, restores "XiaoHuang" and resumes play. Raycasts are turned on for "Teacher" and
    /// "RuanTi" and off for this object, so it cannot be clicked again.
    /// </summary>
    IEnumerator ShowGuan() {
        CloseObj("XiangHuangPaHave");
        OpenObj("XiangHuangGuan");
        yield return new WaitForSeconds(0.2f);
        CloseObj("XiangHuangGuan");
        OpenObj("XiangHuangGuan2");
        yield return new WaitForSeconds(0.2f);
        CloseObj("XiangHuangGuan2");
        OpenObj("XiangHuangGuan3");
        yield return new WaitForSeconds(0.2f);
        CloseObj("XiangHuangGuan3");
        OpenObj("XiangHuangGuan4");
        yield return new WaitForSeconds(0.2f);
        CloseObj("XiangHuangGuan3");
        OpenObj("XiangHuangGuan4");
        yield return new WaitForSeconds(0.2f);
        CloseObj("XiangHuangGuan4");
        if (SoundManager.Instance != null) {
            SoundManager.Instance.bgm2.Pause();
        }
        OpenObj("XiaoHuang");
        OpenImageRaycast(GetObj("Teacher"));
        UIGameManager.Instance.isGameStart = true;
        OpenImageRaycast(GetObj("RuanTi"));
        CloseImageRaycast(gameObject);

    }
}
