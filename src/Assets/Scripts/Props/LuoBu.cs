/*
 * The prop is picked up on the third accepted click. Earlier clicks shake it horizontally, and
 * isClick blocks further clicks until the one-second shake ends. Item 20338 reveals "LuoBu2" and
 * moves "TuZi", enabling its raycast once it arrives.
 */
using DG.Tweening;
using UnityEngine;

public class LuoBu : BaseProp
{
    private int num;

    private bool isClick;

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (!isClick) {
            isClick = true;
            // Clicks 1 and 2 shake the prop, and click 3 adds it to the pack and hides it. isClick
            // stays true after the third click, so later calls do nothing.
            num++;
            if (num == 3) {
                ItemPack.Instance.PutIn(this.GetComponent<Prop>());
                this.gameObject.SetActive(false);
            } else {
                transform.DOShakePosition(1, new Vector3(20, 0, 0), 3, 90, false, true).OnComplete(() => {
                    isClick = false;
                });
            }

            
        }
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20338, ShowLuoBu);
    }

    private void ShowLuoBu()
    {
        OpenObj("LuoBu2");
        OpenObj("TuZi");
        // The move runs in local space toward TuZiEnd's localPosition, so the two positions agree
        // only when both objects share a parent.
        GetObj("TuZi").transform.DOLocalMove(GetObj("TuZiEnd").transform.localPosition, 2).OnComplete(()=> {
            CloseObj("LuoBu2");
            OpenImageRaycast(GetObj("TuZi"));
        });
    }

}
