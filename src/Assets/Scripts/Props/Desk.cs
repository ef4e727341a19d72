/*
 * Registers item handlers through ConstainIdOnce and ConstainIdRepeat. Item 20352 reveals "JiSi".
 * Item 20349 causes a loss only while both "JiSi" and "Xiao" are visible. Item 20350 removes a
 * visible "JiSi" and counts toward the shared scene.num.
 */
using UnityEngine;

public class Desk : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20352, () => { 
            OpenObj("JiSi");
        });

        ConstainIdRepeat(20349, () => {
            if (GetObj("JiSi").activeSelf && GetObj("Xiao").activeSelf) {
                UIGameManager.Instance.isGameStart = false;
                TakeAway();
                OpenObj("Xiang");
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangGui");
                // The half-second delay lets "XiaoHuangGui" show before the door opens, the
                // teacher appears and GameOver runs.
                StartCoroutine(Delety(0.5f, () => {
                    CloseObj("Door");
                    OpenObj("DoorOpen");
                    OpenObj("Teacher");
                    GameOver("宿舍里男主拜“萧”");
                }));
            }
        });

        ConstainIdRepeat(20350, () => {
            if (GetObj("JiSi").activeSelf) {
                CloseObj("JiSi");
                // scene.num is also incremented by Xiao for item 20350. Whichever handler brings
                // it to 2 takes the item and adds "ManKouDai" to the pack.
                UIGameManager.Instance.scene.num++;
                if (UIGameManager.Instance.scene.num == 2) {
                    TakeAway();
                    ItemPack.Instance.PutIn(GetObj("ManKouDai").GetComponent<Prop>());
                }
            }
        });
    }
}
