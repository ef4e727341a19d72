/*
 * Serializable record of a name, link and sprite, plus an asset that lists such records.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class GameUrl
{
    public string name;
    public string url;
    public Sprite sprite;
}

public class GameUrlGrounp : ScriptableObject
{
    [SerializeField]
    public List<GameUrl> games;
}
