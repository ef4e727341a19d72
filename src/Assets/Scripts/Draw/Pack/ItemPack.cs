/*
 * The item bar. At Awake it lists every child ItemGrid, hidden ones too, minus mergeItem, so
 * mergeItem must be assigned before Awake. Items go into the first empty slot in child order; with
 * every slot full the item is not stored, but the tip panel still opens with its callback. The
 * count and removal methods look only at these ordinary slots, never at the merge slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//道具栏
public class ItemPack : Singleton<ItemPack>
{
    public ItemGrid mergeItem;
    private List<ItemGrid> itemGrids;

    protected override void Awake()
    {
        base.Awake();
        itemGrids = new List<ItemGrid>(GetComponentsInChildren<ItemGrid>(true));
        itemGrids.Remove(mergeItem);
    }

    void Start()
    {
        UIGameManager.Instance.HideItemPack();
    }

    public void PutIn(Prop prop, Action mBack = null)
    {
        PutIn(Singleton1<ItemManager>.Instance.GetItem(prop.id), mBack);
    }

    public void PutIn(ItemData itemData, Action mBack = null)
    {
        foreach (var item in itemGrids)
        {
            if (item.isEmpty)
            {
                item.PutIn(itemData);
                break;
            }
        }
        UIGameManager.Instance.OpenTipPanel(itemData.sprite, mBack);
    }

    public bool IsContainsItem(int id)
    {
        return HaveItemNum(id) > 0;
    }

    public int HaveItemNum(int id)
    {
        int num = 0;
        foreach (var item in itemGrids)
        {
            if (!item.isEmpty && item.GetItem().id == id)
            {
                num++;
            }
        }
        return num;
    }

    public void RemveItem(int id)
    {
        foreach (var item in itemGrids)
        {
            if (!item.isEmpty && item.GetItem().id == id)
            {
                item.RemveItem();
                return;
            }
        }
    }

    public void RemveAllItem(int id)
    {
        while (IsContainsItem(id))
        {
            // Each pass removes one copy, so two copies in Slot1 and Slot3 take two passes.
            RemveItem(id);
        }
    }

    public bool HaveItem()
    {
        foreach (var item in itemGrids)
        {
            if (!item.isEmpty)
            {
                return true;
            }
        }
        return false;
    }
}
