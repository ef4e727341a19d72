/*
 * Asset pairing a level number with an integer sprite value.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelIcon : ScriptableObject
{
    public int level;
    public int sprite;
}
