/*
 * Each Action call hides the next entry of gameObjects and adds this Prop to the item pack. Once
 * three 20348 items are held, they are swapped for the "Bi1" prop.
 */
using UnityEngine;

public class BiTong : BaseProp
{
    public GameObject[] gameObjects;

    private int num;

    public void Action()
    {
        gameObjects[num].SetActive(false);
        ItemPack.Instance.PutIn(this.GetComponent<Prop>());
        
        if (ItemPack.Instance.HaveItemNum(20348) == 3) {
            ItemPack.Instance.RemveAllItem(20348);
            ItemPack.Instance.PutIn(GetObj("Bi1").GetComponent<Prop>());
        }
        // num is checked before it is incremented, so the fourth call (num 3) deactivates this
        // object. gameObjects needs at least four entries.
        if (num == 3) {
            this.gameObject.SetActive(false);
        }
        num++;
    }
}
