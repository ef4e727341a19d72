/*
 * Loads key=value text for the current language when it wakes and answers lookups from that table.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : Singleton1<LocalizationManager>
{
    public LanguageData languageData;
    private Dictionary<string, string> values = new Dictionary<string, string>();

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    //和GameManager.LoadLanguage一样: CN 0, CT 1, EN 2, JP 3, KR 4
    public static int LanguageIndex()
    {
        // A saved choice wins over the system language; a saved code not in the list gives -1.
        if (PlayerPrefs.HasKey("Language"))
        {
            return new List<string> { "CN", "CT", "EN", "JP", "KR" }.IndexOf(PlayerPrefs.GetString("Language"));
        }
        // With nothing saved, Korean gives 4, for example, and any language not tested here gives
        // 2 (EN).
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return 0;
        }
        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return 1;
        }
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return 3;
        }
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            return 4;
        }
        return 2;
    }

    public void Init()
    {
        values.Clear();
        // For example "Title=Hi=1\r" stores key "Title" with value "Hi=1"; lines without '=' or
        // starting with it are skipped, and a repeated key keeps its last value.
        foreach (var line in languageData.textAssets[LanguageIndex()].text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                values[line.Substring(0, index)] = line.Substring(index + 1).TrimEnd('\r');
            }
        }
    }

    public string GetValue(string key)
    {
        // Missing keys give null.
        return values.ContainsKey(key) ? values[key] : null;
    }
}
