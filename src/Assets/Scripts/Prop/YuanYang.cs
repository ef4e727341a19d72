/*
 * While the game is running, Action hides this prop's image and shows Tu2. The game ends only if
 * Teacher is active, stepping through Find, then ShengLue, then XiaoHuangCry and GameOver;
 * otherwise play continues.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YuanYang : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }
        CloseImage(this.gameObject);
        OpenObj("Tu2");
        if (GetObj("Teacher").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("Find");
            StartCoroutine(Delety(1f, () =>
            {
                CloseObj("Find");
                OpenObj("ShengLue");
                StartCoroutine(Delety(1f, () =>
                {
                    CloseObj("Teacher");
                    CloseObj("XiaoHuang");
                    OpenObj("XiaoHuangCry");
                    GameOver("老班抱着男主在鸳鸯图前哭");

                }));
            }));
        }

    }
}
