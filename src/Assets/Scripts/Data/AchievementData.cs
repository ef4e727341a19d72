/*
 * Serializable record of one achievement: its id, name, level and sprite.
 */
using UnityEngine;

[System.Serializable]
public class AchievementData
{
    public int id;
    public string achievementName;
    public int level;
    public Sprite sprite;
    public string spriteName;
}
