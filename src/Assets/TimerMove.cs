/*
 * Times the characters' darkening with a coroutine started from Start. After 5 s it swaps in
 * HeiState sprites for the characters not yet restored, and after a further 20 s (25 s in all) it
 * swaps in Hei2State sprites and ends the game. Which characters count is read from scene.num each
 * time: 0 means all three, 1 means MuscleMen and XiaoHuang, and 2 means XiaoHuang only. At 3 or
 * more nothing happens, so restoring all three first avoids the failure. Both arrays use index 0
 * for WeakMen, 1 for MuscleMen and 2 for XiaoHuang.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class TimerMove : BaseProp
{
    public Sprite[] HeiState,Hei2State;

    protected override void Start()
    {
        base.Start();
        StartCoroutine(ShowHei());
    }

    IEnumerator ShowHei()
    {
        // Runs regardless of isGameStart; only scene.num decides what changes.
        yield return new WaitForSeconds(5f);

        if (UIGameManager.Instance.scene.num < 3)
        {
            if (UIGameManager.Instance.scene.num == 0)
            {
                GetObj("WeakMen").GetComponent<Image>().sprite = HeiState[0];
                GetObj("MuscleMen").GetComponent<Image>().sprite = HeiState[1];
                GetObj("XiaoHuang").GetComponent<Image>().sprite = HeiState[2];
            }
            if (UIGameManager.Instance.scene.num == 1)
            {
                GetObj("MuscleMen").GetComponent<Image>().sprite = HeiState[1];
                GetObj("XiaoHuang").GetComponent<Image>().sprite = HeiState[2];
            }
            if (UIGameManager.Instance.scene.num == 2)
            {
                GetObj("XiaoHuang").GetComponent<Image>().sprite = HeiState[2];
            }
        }


        // The count is read again here, so restores made during the 20 s wait shrink the set that
        // fails.
        yield return new WaitForSeconds(20f);

        if (UIGameManager.Instance.scene.num < 3)
        {
            if (UIGameManager.Instance.scene.num == 0)
            {
                GetObj("WeakMen").GetComponent<Image>().sprite = Hei2State[0];
                GetObj("MuscleMen").GetComponent<Image>().sprite = Hei2State[1];
                GetObj("XiaoHuang").GetComponent<Image>().sprite = Hei2State[2];
                UIGameManager.Instance.isGameStart = false;
                GameOver("超黑的文弱男（三人超黑失败时）");
            }

            if (UIGameManager.Instance.scene.num == 1)
            {
                GetObj("MuscleMen").GetComponent<Image>().sprite = Hei2State[1];
                GetObj("XiaoHuang").GetComponent<Image>().sprite = Hei2State[2];
                UIGameManager.Instance.isGameStart = false;
                // This failure passes null as its message, unlike the 0 and 2 cases.
                GameOver(null);
            }
            if (UIGameManager.Instance.scene.num == 2)
            {
                GetObj("XiaoHuang").GetComponent<Image>().sprite = Hei2State[2];
                UIGameManager.Instance.isGameStart = false;
                GameOver("超黑的男主（1人超黑失败时）");
            }
        }
    }


}
