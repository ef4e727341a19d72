/*
 * Asset holding the list of achievement groups.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class AchievementAll : ScriptableObject
{
    [SerializeField]
    public List<AchievementGrounp> achievement;
}
