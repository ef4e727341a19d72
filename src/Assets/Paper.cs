/*
 * Click handler that does nothing unless the game is running. It hides Plane and puts its Prop
 * into ItemPack while Plane is active, and otherwise opens Bi and hides itself.
 */
using UnityEngine;
using DG.Tweening;

public class Paper : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        if (GetObj("Plane").activeSelf)
        {
            CloseObj("Plane");
            ItemPack.Instance.PutIn(GetObj("Plane").GetComponent<Prop>());
        }
        else
        {
            OpenObj("Bi");
            gameObject.SetActive(false);
        }
    }

}
