/*
 * Asset holding an ordered list of level icon sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class LevelIconGrounp : ScriptableObject
{

    [SerializeField]
    public List<Sprite> levelIconGrounp;
}
