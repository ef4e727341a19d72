/*
 * Pickup handlers for two props that combine. Each adds this object's Prop to ItemPack and, if the
 * pack then holds item 20323 (for Mi) or 20322 (for Qian), replaces items 20322 and 20323 with
 * mergeProp1. Both handlers do nothing before the game starts.
 */
using UnityEngine;

public class MiANdQian : BaseProp
{
    public Prop mergeProp1;
    public Prop mergeProp2;
    public void Mi()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }

        ItemPack.Instance.PutIn(GetComponent<Prop>());
        CloseObj("WeakMenMi");
        CloseImageRaycast(gameObject);

        if (ItemPack.Instance.IsContainsItem(20323))
        {
            ItemPack.Instance.RemveItem(20322);
            ItemPack.Instance.RemveItem(20323);
            ItemPack.Instance.PutIn(mergeProp1);
            // The second merge is tried only after the first has happened: if item 20321 is also
            // held, items 20321 and 20324 are replaced with mergeProp2.
            if (ItemPack.Instance.IsContainsItem(20321))
            {
                ItemPack.Instance.RemveItem(20321);
                ItemPack.Instance.RemveItem(20324);
                ItemPack.Instance.PutIn(mergeProp2);
            }

        }
    }


    public void Qian()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }

        ItemPack.Instance.PutIn(GetComponent<Prop>());
        if (ItemPack.Instance.IsContainsItem(20322))
        {
            ItemPack.Instance.RemveItem(20322);
            ItemPack.Instance.RemveItem(20323);
            ItemPack.Instance.PutIn(mergeProp1);
            if (ItemPack.Instance.IsContainsItem(20321))
            {
                ItemPack.Instance.RemveItem(20321);
                ItemPack.Instance.RemveItem(20324);
                ItemPack.Instance.PutIn(mergeProp2);
            }
        }
        
        CloseObj("Money");
    }
}
