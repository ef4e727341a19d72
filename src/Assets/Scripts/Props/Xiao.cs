/*
 * Item 20350 increments the shared scene.num and hides "Xiao". When the count reaches 2 here, the
 * item is taken and "ManKouDai" is added to the pack.
 */
using UnityEngine;

public class Xiao : BaseProp
{

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat(20350, () => {
            UIGameManager.Instance.scene.num++;
            if (UIGameManager.Instance.scene.num == 2) {
                TakeAway();
                ItemPack.Instance.PutIn(GetObj("ManKouDai").GetComponent<Prop>());
            }
            CloseObj("Xiao");
        });
    }
}
