/*
 * Asset holding a list of text assets for the game's languages.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class LanguageData : ScriptableObject
{
    [SerializeField]
    public List<TextAsset> textAssets;
}
