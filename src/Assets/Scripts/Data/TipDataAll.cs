/*
 * Asset listing tip groups by language index 0 to 4, in the order GameManager.LoadLanguage reads
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class TipDataAll : ScriptableObject
{
    [SerializeField]
    public List<TipDataGrounp> tipDataAll;
}
