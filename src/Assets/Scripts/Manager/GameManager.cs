/*
 * Persistent singleton that holds progress and settings read from PlayerPrefs, picks the tip group
 * for the current language, and answers tip, sprite and merge lookups by level or item id. Awake
 * runs Init, which restores progress, picks the tips and loads the StartGame scene. Reset reruns
 * Init and then reinitialises the achievement, item and localization managers. The sound toggles
 * flip an int between 0 and 1 and store it, and the unlocked level only rises, through Next.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class GameManager : Singleton1<GameManager>
{

    public int maxPage;
    /// <summary>
    /// Highest unlocked level, stored under JXcurrentMaxLevel; it is 3 on a first run and Next
    /// raises it one step at a time, up to 24.
    /// </summary>
    public int currenMaxLevel;
    /// <summary>
    /// 1 means music on and 0 means off; the value is mirrored in the Bgm key.
    /// </summary>
    [HideInInspector]
    public int bgm;
    /// <summary>
    /// 1 means sound effects on and 0 means off; the value is mirrored in the Effect key.
    /// </summary>
    [HideInInspector]
    public int effect;
  
    public TipDataAll tipDataAll;
    public LevelIconGrounp _levelIconGrounp;
    /// <summary>
    /// Tip group for the active language, set by LoadLanguage and read by GetTip and GetGong.
    /// </summary>
    [HideInInspector]
    public TipDataGrounp _TipDataGrounp;
    /// <summary>
    /// Prefab spawned on each left-button release; canvas is its parent and is assigned by
    /// UIGameManager when a level scene starts.
    /// </summary>
    public GameObject quan;
    public Transform canvas;
    public Text text;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }


    /// <summary>
    /// Init also runs from Reset, so each call re-reads stored progress and sound flags and reloads
    /// the start scene.
    /// </summary>
    public void Init()
    {

        currenMaxLevel = PlayerPrefs.GetInt("JXcurrentMaxLevel", 3);
        LoadLanguage();
        maxPage = 4;
        // Tells the start scene which panel to open; UIGameManager.OnBackBtn sets ChoicePanel
        // instead.
        PlayerPrefs.SetString("OpenPanel", "StartPanel");
        SceneManager.LoadScene("StartGame");
        bgm = PlayerPrefs.GetInt("Bgm", 1);
        effect = PlayerPrefs.GetInt("Effect", 1);
    }

    /// <summary>
    /// Stored codes CN, CT, EN, JP and KR map to tip groups 0 to 4, and any other stored code
    /// leaves _TipDataGrounp unchanged. With no stored code, the system language decides, and
    /// unlisted languages fall back to group 2; for example, German gives index 2. tipDataAll must
    /// therefore hold at least five groups.
    /// </summary>
    public void LoadLanguage()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            string language = PlayerPrefs.GetString("Language");
            if (language == "CN")
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
            }
            else if (language == "CT")
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
            }
            else if (language == "EN")
            {
                _TipDataGrounp = tipDataAll.tipDataAll[2];
            }
            else if (language == "JP")
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
            }
            else if (language == "KR")
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
            }
        }
        else
        {
            if(Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
            }
            else {
                _TipDataGrounp = tipDataAll.tipDataAll[2];
            }
        }
    }

    public void Share()
    {
        GetComponent<NativeShare>().Share("https://www.taptap.com/app/167317","","","");
    }


    public void ShowAdsVedio(Action mback, Action player = null)
    {
        AdmobInterface.instance.ShowRewardVideo(mback);
    }

    public void ShowAdsCa()
    {
        AdmobInterface.instance.ShowInterstitialIE();
    }

    public void Comment()
    {
        Application.OpenURL("https://www.taptap.com/app/174689");//评价链接
    }

    /// <summary>
    /// Flips bgm between 1 and 0, has SoundManager mute or resume the music, and saves the new
    /// value under Bgm so Init restores it.
    /// </summary>
    public void OnBgmBtn()
    {
        bgm = bgm == 0 ? 1 : 0;

        if (bgm == 0)
        {
            Singleton1<SoundManager>.Instance.MuteBgm();
            PlayerPrefs.SetInt("Bgm", 0);
        }
        else
        {
            Singleton1<SoundManager>.Instance.ListenBgm();
            PlayerPrefs.SetInt("Bgm", 1);
        }
    }

    /// <summary>
    /// Same toggle as OnBgmBtn, applied to sound effects and the Effect key.
    /// </summary>
    public void OnEffectBtn()
    {

        effect = effect == 0 ? 1 : 0;
        if (effect == 0)
        {
            Singleton1<SoundManager>.Instance.MuteEffect();
            PlayerPrefs.SetInt("Effect", 0);
        }
        else
        {
            Singleton1<SoundManager>.Instance.ListenEffect();
            PlayerPrefs.SetInt("Effect", 1);
        }
    }

    /// <summary>
    /// Raises the unlocked level by one and saves it, stopping at 24; for example, 23 becomes 24,
    /// and a call at 24 changes nothing.
    /// </summary>
    public void Next()
    {
        if (currenMaxLevel < 24)
        {
            currenMaxLevel++;
            PlayerPrefs.SetInt("JXcurrentMaxLevel", currenMaxLevel);
        }
    }

    /// <summary>
    /// On each left-button release, spawns quan under canvas at the cursor's world position, with z
    /// forced to 0.
    /// </summary>
    public void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {

            GameObject obj = Instantiate(quan, canvas, false);
            obj.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
        }
    }
    

    /// <summary>
    /// Returns the tip of the first entry in the active language group whose Level equals level, or
    /// null when none matches; GetGong does the same for the strategy text.
    /// </summary>
    public string GetTip(int level)
    {

        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if (item.Level == level)
            {
                return item.tip;
            }
        }
        return null;
    }

    /// <summary>
    /// Always searches group 0, whatever the language, so each language gets its images from the
    /// first group.
    /// </summary>
    public Sprite GetSprite(int level)
    {
        foreach (var item in tipDataAll.tipDataAll[0].tipDatas)
        {
            if (item.Level == level)
            {
                return item.sprite;
            }
        }
        return null;
    }

    public string GetGong(int level)
    {
        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if (item.Level == level)
            {
                return item.strategy;
            }
        }
        return null;
    }

    /// <summary>
    /// Init runs first, reloading stored settings and the start scene, and then each other manager
    /// reinitialises.
    /// </summary>
    public void Reset()
    {
        Init();
        Singleton1<AchievementManager>.Instance.Init();
        Singleton1<ItemManager>.Instance.Init();
        Singleton1<LocalizationManager>.Instance.Init();
    }

    [HideInInspector]
    public int multiple = 1;

    /// <summary>
    /// Merge recipes: each entry lists item ids in idGrounp and the id they produce in mergeId.
    /// </summary>
    public MergeItemGrounp _MergeItemGrounp;

    /// <summary>
    /// Returns the mergeId of the first recipe whose idGrounp contains both ids, in either order,
    /// or 0 when none does. For example, with a recipe {idGrounp [3, 7], mergeId 12},
    /// MergeResult(7, 3) gives 12. Passing the same id twice matches any recipe that contains that
    /// id.
    /// </summary>
    public int MergeResult(int id1,int id2)
    {
        for (int i = 0; i < _MergeItemGrounp.mergeItemDatas.Length; i++)
        {
            if(ContainId(_MergeItemGrounp.mergeItemDatas[i].idGrounp,id1) && ContainId(_MergeItemGrounp.mergeItemDatas[i].idGrounp, id2))
            {
                return _MergeItemGrounp.mergeItemDatas[i].mergeId;
            }
        }
        return 0;
    }

    /// <summary>
    /// Linear search that returns true as soon as id appears anywhere in idGrounp.
    /// </summary>
    private bool ContainId(int[] idGrounp,int id)
    {
        for (int i = 0; i < idGrounp.Length; i++)
        {
            if(idGrounp[i] == id)
            {
                return true;
            }
        }
        return false;
    }
}
