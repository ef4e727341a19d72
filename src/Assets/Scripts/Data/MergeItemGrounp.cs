/*
 * Asset holding the merge recipes, which GameManager.MergeResult searches in order.
 */
using UnityEngine;
using System;

[Serializable]
public class MergeItemGrounp : ScriptableObject
{
    [SerializeField]
    public MergeItemData[] mergeItemDatas;
}
