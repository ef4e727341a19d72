/*
 * Asset holding the list of item groups.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class ItemDataAll : ScriptableObject
{
    [SerializeField]
    public List<ItemGrounp> itemDataAll;

}
