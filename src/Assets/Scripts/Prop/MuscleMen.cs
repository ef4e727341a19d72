/*
 * Drives the muscle man's reactions. Item ids map through the base helpers to the phone, Ji, soap
 * and QuQu scenes, while the public ActionS6 and ActionS9 play knock-down endings.
 * UIGameManager.isGameStart is the shared state: the entry points return when it is false and
 * clear it before animating, so a repeat trigger during an ending is ignored.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MuscleMen : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(20304, ShowPhone);
        ConstainIdOver(20333, ShowJi);
        ConstainIdOver(20345, ShowFeiZao);
        ConstainIdOnce(20317, ShowQuQu);
    }

    private void ShowPhone()
    {
        OpenObj("Phone2");
        // Everything after the phone's fall sits inside OnComplete. The teacher turns angry and
        // XiaoHuang runs only once the 1 s drop ends, and GameCompelete also waits for the 2 s
        // run.
        GetObj("Phone2").transform.DOMove(GetObj("Phone2Down").transform.position, 1).OnComplete(() =>
        {
            CloseObj("Phone2");
            OpenObj("Phone2Down");

            GetComponent<Image>().enabled = false;
            OpenObj("MuscleMenDou");
            CloseObj("Teacher");
            OpenObj("TeacherAngry");
            StartCoroutine(Delety(0.5f, () =>
            {
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangRun");
                GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2).OnComplete(() =>
                {
                    CloseObj("XiaoHuangRun");
                    GameCompelete("肌肉男咬牙正步&脚有手机，旁边班主任生气");
                });
            }));
        });
    }

    public void ActionS6()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTurn");
        StartCoroutine(Delety(0.5f, () =>
        {
            CloseObj("XiaoHuangTurn");
            OpenObj("XiaoHuangXue");
            // Rotates the figure to Euler (0, 180, 90) over 1 s, turning it onto its side before
            // GameOver runs.
            GetObj("XiaoHuangXue").transform.DORotate(new Vector3(0, 180, 90), 1).OnComplete(() =>
            {
                GameOver("肌肉男打军拳将男主打出鼻血到底");
            });
        }));

    }

    public void ActionS9()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoHuangXue");
        GetObj("XiaoHuangXue").transform.DORotate(new Vector3(0, 180, 90), 1).OnComplete(() =>
        {
            GameOver("男主被肌肉男打倒地&旁边有文弱男立正");
        });
    }

    private void ShowJi()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("MuscleMenJi");
        StartCoroutine(Delety(0.5f, () =>
        {
            OpenObj("TeacherAngry");
            GameOver("肌肉男吉利服状");
        }));
    }

    private void ShowFeiZao()
    {
        OpenObj("Zao2");
        // Moves the Pen object, not Zao2, to PenEnd over 1.5 s. GameOver waits for that move to
        // finish.
        GetObj("Pen").transform.DOMove(GetObj("PenEnd").transform.position, 1.5f).OnComplete(() =>
        {
            GameOver("肌肉男_正面_挡住重要部位&洗澡状&哼着曲，拿着肥皂");
        });
    }

    private void ShowQuQu()
    {
        // Blocks input only while MuscleMenFind is shown. The callback restores this prop's image
        // and sets isGameStart back to true, so the game resumes after the short scene.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("QuQu2");
        transform.GetComponent<Image>().enabled = false;
        OpenObj("MuscleMenFind");
        OpenObj("Find");
        StartCoroutine(Delety(0.5f, () =>
        {
            CloseObj("Teacher");
            OpenObj("TeacherTurn");
            CloseObj("MuscleMenFind");
            transform.GetComponent<Image>().enabled = true;
            Singleton<UIGameManager>.Instance.isGameStart = true;
        }));

    }
}
