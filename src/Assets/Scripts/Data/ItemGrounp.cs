/*
 * Asset holding one group of item records as an array.
 */
using UnityEngine;
using System;

[Serializable]
public class ItemGrounp : ScriptableObject
{
    [SerializeField]
    public ItemData[] itemGrounp;
}
