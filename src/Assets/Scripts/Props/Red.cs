/*
 * A click during play shows "XiaoHuangMo" for one second with play paused. It then switches to
 * "XiaoHuangRed", resumes play and deactivates this object, so it responds only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Red : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangMo");
        StartCoroutine(Delety(1, () => {
            CloseObj("XiaoHuangMo");
            OpenObj("XiaoHuangRed");
            UIGameManager.Instance.isGameStart = true;
            gameObject.SetActive(false);
        }));
    }

}
