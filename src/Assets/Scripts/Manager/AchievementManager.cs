/*
 * Picks the achievement group for the current language when it wakes; Init can be called again
 * after the language changes.
 */
using UnityEngine;

public class AchievementManager : Singleton1<AchievementManager>
{
    public AchievementAll achievementAll;
    [HideInInspector]
    public AchievementGrounp achievementGrounp;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        achievementGrounp = achievementAll.achievement[LocalizationManager.LanguageIndex()];
    }

    //UIGameManager.ChangeIsNew 存过的成就
    public bool ContainsAchievement(string name)
    {
        // Only whether the key exists counts, not its value.
        return PlayerPrefs.HasKey(name);
    }
}
