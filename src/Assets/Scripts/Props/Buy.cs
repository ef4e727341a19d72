/*
 * Drives a purchase panel. OnBuyBtn pauses play, hides the panel and runs two delivery tweens one
 * after the other, then resumes play. OnBuyBtn2 puts "Jiu" into the pack directly instead.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Buy : BaseProp
{
    public void OnBuyBtn()
    {
        UIGameManager.Instance.isGameStart = false;
        CloseImageRaycast(GetObj("ErWeiMaArea"));
        CloseImage(GetObj("BuyPanel"));
        OpenObj("KuaiDi");
        // The second two-second tween starts only from the first tween's OnComplete, so the moves
        // run in sequence and play resumes after about four seconds.
        GetObj("KuaiDi").transform.DOMove(GetObj("KuaiDiEnd").transform.position,2).OnComplete(()=> {
            CloseObj("KuaiDi");
            OpenObj("KuaiDiTurn");
            OpenObj("Box2");
            GetObj("KuaiDiTurn").transform.DOMove(GetObj("KuaiDiTurnEnd").transform.position, 2).OnComplete(()=> {
                CloseObj("KuaiDiTurn");
                UIGameManager.Instance.isGameStart = true;
            });
        });
    }

    public void OnCloseBtn()
    {
        CloseObj("BuyPanel");
    }

    public void OnBuyBtn2()
    {
        ItemPack.Instance.PutIn(GetObj("Jiu").GetComponent<Prop>());
        CloseObj("BuyPanel");
    }
}
