/*
 * One slot of the item pack; PutIn and RemveItem keep itemData, isEmpty and the Icon child in
 * step. A drag starts in OnPointerDown, which records a filled slot in
 * UIGameManager.currentItemGrid once the game has started. OnPointerUp then moves or merges the
 * item into the pack's merge slot, or lets a BaseProp under the pointer react, and finally resets
 * the icon and hides the pack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//道具栏的一个格子
public class ItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isEmpty = true;
    private ItemData itemData;
    private Vector3 iconPos;

    public ItemData GetItem()
    {
        return itemData;
    }

    public GameObject GetIcon()
    {
        // The slot needs a child named "Icon"; every icon method looks it up again.
        return transform.Find("Icon").gameObject;
    }

    public void PutIn(ItemData item)
    {
        itemData = item;
        isEmpty = false;
        GetIcon().GetComponent<Image>().sprite = item.sprite;
        GetIcon().SetActive(true);
    }

    public void RemveItem()
    {
        itemData = null;
        isEmpty = true;
        GetIcon().SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isEmpty && UIGameManager.Instance.isGameStart)
        {
            iconPos = GetIcon().transform.localPosition;
            UIGameManager.Instance.currentItemGrid = this;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only the slot that got the pointer-down handles the release.
        if (UIGameManager.Instance.currentItemGrid != this)
        {
            return;
        }
        GameObject target = eventData.pointerCurrentRaycast.gameObject;
        ItemGrid mergeItem = ItemPack.Instance.mergeItem;
        if (target == mergeItem.gameObject && this != mergeItem)
        {
            if (mergeItem.isEmpty)
            {
                mergeItem.PutIn(itemData);
                RemveItem();
            }
            else
            {
                int mergeId = GameManager.Instance.MergeResult(itemData.id, mergeItem.GetItem().id);
                // A result of 0 means the two items don't merge, so both stay where they were.
                if (mergeId != 0)
                {
                    RemveItem();
                    mergeItem.RemveItem();
                    ItemPack.Instance.PutIn(Singleton1<ItemManager>.Instance.GetItem(mergeId));
                }
            }
        }
        else if (target != null && target.GetComponent<BaseProp>() != null && UIGameManager.Instance.isGameStart)
        {
            // PlayAction runs while currentItemGrid still points here, which the ConstainId
            // helpers in BaseProp rely on; it is cleared only afterwards.
            target.GetComponent<BaseProp>().PlayAction();
        }
        GetIcon().transform.localPosition = iconPos;
        UIGameManager.Instance.currentItemGrid = null;
        UIGameManager.Instance.HideItemPack();
    }
}
