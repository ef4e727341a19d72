/*
 * Item 20344 shows "FanHanShu" for one second with play paused. It then hides "FanHanShu", swaps
 * "MuscleMen" and "XiaoHuang" for their "2" versions and resumes play.
 */
using UnityEngine;

public class FanHanShu : BaseProp
{
    
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20344, ShowFan);
    }

    private void ShowFan()
    {
        OpenObj("FanHanShu");
        UIGameManager.Instance.isGameStart = false;
        StartCoroutine(Delety(1, () => {
            UIGameManager.Instance.isGameStart = true;
            CloseObj("FanHanShu");
            CloseObj("MuscleMen");
            CloseObj("XiaoHuang");
            OpenObj("MuscleMen2");
            OpenObj("XiaoHuang2");
        }));
    }
    
}
