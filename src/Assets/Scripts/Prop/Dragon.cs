/*
 * Reacts to three item ids with separate dragon scenes. Each scene chains Delety callbacks and
 * DOTween moves that show and hide named scene objects in turn. The red dragon ends in GameOver,
 * while the black dragon and the combined scene end in GameCompelete once XiaoHuang's running copy
 * reaches XiaoHuangRunEnd. Every sound call first checks that a SoundManager instance exists, so
 * the scenes still run without one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Dragon : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(20312, ShowRedDragon);
        ConstainIdOver(20313, ShowBlackDragon);
        ConstainIdOver(20315, ShowYuanYang);
    }

    /// <summary>
    /// Hides the player before the red dragon appears. In the Delety callback (given 1), the prop's
    /// own image is hidden and DragonRed is replaced by Dragon2 and the fallen XiaoHuangDown2
    /// frame.
    /// </summary>
    private void ShowRedDragon()
    {
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("DragonRed");
        StartCoroutine(Delety(1, () =>
        {
            GetComponent<Image>().enabled = false;
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.Long);
            }
            CloseObj("DragonRed");
            OpenObj("Dragon2");
            OpenObj("XiaoHuangDown2");
            GameOver("咆哮的红色眼睛的龙");
        }));
    }

    private void ShowBlackDragon()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("DragonBlack");
        StartCoroutine(Delety(0.5f, () =>
        {
            CloseObj("DragonBlack");
            OpenObj("Dragon3");
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.Long);
            }
            // This is a full-position move of Dragon3 to Clound3 over 2 s, not an x-only move. The
            // rain, XiaoHuang's 2 s run and then GameCompelete all wait on it in turn.
            GetObj("Dragon3").transform.DOMove(GetObj("Clound3").transform.position, 2).OnComplete(() =>
            {
                CloseObj("Dragon3");
                OpenObj("Yu");
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.XiaYu);
                }
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangRun");
                GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2).OnComplete(() =>
                {
                    GameCompelete("腾云驾雾的龙");
                });
            });
        }));
    }

    /// <summary>
    /// Unlike the black-dragon path, this one hides the player through UIGameManager rather than
    /// closing XiaoHuang, and only then shows XiaoHuangRun. It waits on two nested Delety calls
    /// before the run starts.
    /// </summary>
    private void ShowYuanYang()
    {
        OpenObj("YuanYang");
        StartCoroutine(Delety(0.5f, () =>
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.Long);
            }
            OpenObj("Dragon");
            StartCoroutine(Delety(0.5f, () =>
            {
                CloseObj("DragonAndFeng");
                OpenObj("Yu");
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.XiaYu);
                }
                Singleton<UIGameManager>.Instance.HidePlayer();
                OpenObj("XiaoHuangRun");
                GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2).OnComplete(() =>
                {
                    GameCompelete("龙凤一起");
                });
            }));
        }));
    }
}
