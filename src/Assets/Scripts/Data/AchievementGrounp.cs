/*
 * Asset holding one group of achievement records as an array.
 */
using UnityEngine;
using System;

[Serializable]
public class AchievementGrounp : ScriptableObject
{
    [SerializeField]
    public AchievementData[] achievementGrounps;
}
