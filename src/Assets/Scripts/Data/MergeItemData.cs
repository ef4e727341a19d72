/*
 * Merge recipe: the item ids in idGrounp combine into mergeId, as GameManager.MergeResult reads
 * it.
 */
using UnityEngine;

[System.Serializable]
public class MergeItemData
{

    public int[] idGrounp;
    public int mergeId;
}
