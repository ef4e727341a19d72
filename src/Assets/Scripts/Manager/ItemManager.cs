/*
 * Picks the item group for the current language when it wakes; GetItem then searches that group
 * and returns the first item with the id, or null.
 */
using UnityEngine;

public class ItemManager : Singleton1<ItemManager>
{
    public ItemDataAll itemDataAll;
    [HideInInspector]
    public ItemGrounp itemGrounp;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        itemGrounp = itemDataAll.itemDataAll[LocalizationManager.LanguageIndex()];
    }

    public ItemData GetItem(int id)
    {
        foreach (var item in itemGrounp.itemGrounp)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }
}
