// The start: does what the Unity engine does for this game. It builds the boot scene and the "Game" scene
// (level 13's objects only), runs frames, and passes typed input: click NAME, drag ITEMID NAME, wait SECONDS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static Transform canvas;
    static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    static string title;

    /// <summary>
    /// Runs the session: builds the boot objects, loads the Game scene, then reads commands from
    /// standard input until it ends. A line with any other verb or word count is ignored.
    /// </summary>
    static void Main()
    {
        // Set before anything wakes, so the game starts with level 13 unlocked; the final message
        // prints this same key once input ends.
        PlayerPrefs.SetInt("JXcurrentMaxLevel", 13);
        // The builder must be registered before the load, because Engine.Frame looks the name up
        // in its scene table and builds nothing for an unknown name.
        Engine.AddScene("Game", BuildGame);
        BuildBoot();
        // One frame, so the boot behaviours get their Start calls before the Game scene exists.
        Engine.Frame(0.1f);
        // As choosing level 13 in the StartGame menu would.
        PlayerPrefs.SetInt("JXCurrentLevel", 13);
        SceneManager.LoadScene("Game");
        // Step reads canvas and UIGameManager.Instance, which exist only after BuildGame has run;
        // 0.1 s gives ceil(3 - 0.001) = 3 frames.
        Step(0.1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Dropping empty entries lets several spaces separate words.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click")
            {
                Engine.Click(Find(words[1]));
                Step(0.1f);
            }
            else if (words.Length == 3 && words[0] == "drag")
            {
                // Only active slots are searched, so an item can be dragged only while the
                // ItemPack panel is shown; the merge slot is an ItemGrid too and can be the
                // source. With no match, slot is null and Engine.Drag returns at once.
                ItemGrid slot = canvas.GetComponentsInChildren<ItemGrid>(false).FirstOrDefault(g => !g.isEmpty && g.GetItem().id.ToString() == words[1]);
                Engine.Drag(slot?.gameObject, Find(words[2]));
                Step(0.1f);
            }
            else if (words.Length == 2 && words[0] == "wait")
            {
                // For example "wait 2" runs 60 frames.
                Step(float.Parse(words[1]));
            }
        }
        Console.WriteLine("unlocked level: " + PlayerPrefs.GetInt("JXcurrentMaxLevel"));
    }

    /// <summary>
    /// Runs ceil(seconds × 30 - 0.001) frames of 1/30 s; the small subtraction keeps float rounding
    /// just above a whole number from adding a frame, so 0.5 gives 15 frames.
    /// </summary>
    static void Step(float seconds)
    {
        for (int i = 0; i < Math.Ceiling(seconds * 30 - 1e-3); i++)
        {
            Engine.Frame(1f / 30);
            foreach (Transform t in canvas.GetComponentsInChildren<Transform>(true))
            {
                GameObject go = t.gameObject;
                // An object seen for the first time is only recorded; later it prints only when
                // its own active flag changes, not when a parent hides it.
                if (shown.TryGetValue(go, out bool was) && was != go.activeSelf)
                {
                    Console.WriteLine((go.activeSelf ? "shown: " : "hidden: ") + go.name);
                }
                shown[go] = go.activeSelf;
            }
            // title starts as null, so the first non-null level text is printed too.
            if (UIGameManager.Instance.levelText.text != title)
            {
                title = UIGameManager.Instance.levelText.text;
                Console.WriteLine("title: " + title);
            }
        }
    }

    /// <summary>
    /// Inactive objects are skipped and the first match in hierarchy order wins, so of the two
    /// "New" children only a shown one can be found; a null result goes on to Engine.Click, which
    /// ignores it.
    /// </summary>
    static GameObject Find(string name)
    {
        return canvas.GetComponentsInChildren<Transform>(false).Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
    }

    /// <summary>
    /// Creates a ScriptableObject and fills it through the callback, so nested asset data can be
    /// written inline.
    /// </summary>
    static T Asset<T>(Action<T> set) where T : ScriptableObject, new()
    {
        T asset = ScriptableObject.CreateInstance<T>();
        set(asset);
        return asset;
    }

    /// <summary>
    /// Every object gets an Image, so callers can fetch it with GetComponent&lt;Image&gt;(); it is
    /// parented before SetActive, so passing false hides it under that parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Image>();
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static void BuildBoot()
    {
        // Boot stays inactive while its components are added and filled in; the managers' Awake
        // methods read fields such as itemDataAll, so they must run only when boot is activated at
        // the end.
        GameObject boot = Make("Boot", null, false);
        // Same order as LocalizationManager.LanguageIndex (CN 0 to KR 4), so each per-language
        // list has an entry at every index that method can return from this list.
        string[] languages = { "CN", "CT", "EN", "JP", "KR" };
        GameManager game = boot.AddComponent<GameManager>();
        game.tipDataAll = Asset<TipDataAll>(a => a.tipDataAll = languages.Select(l => Asset<TipDataGrounp>(g => g.tipDatas = new TipData[0])).ToList());
        game._MergeItemGrounp = Asset<MergeItemGrounp>(g => g.mergeItemDatas = new MergeItemData[0]);
        game.quan = Make("Quan", boot.transform, false);
        SoundManager sound = boot.AddComponent<SoundManager>();
        sound.bgm = boot.AddComponent<AudioSource>();
        sound.bgm2 = boot.AddComponent<AudioSource>();
        sound.effect = boot.AddComponent<AudioSource>();
        // One entry per SoundType, each clip named after its type, so a played sound prints its
        // type name.
        sound.soundDatas = Enum.GetValues<SoundType>().Select(t => new SoundData { soundType = t, audioClip = new AudioClip { name = t.ToString() } }).ToList();
        boot.AddComponent<AchievementManager>().achievementAll = Asset<AchievementAll>(a => a.achievement = languages.Select(l => Asset<AchievementGrounp>(g => g.achievementGrounps = new AchievementData[0])).ToList());
        // Only these two items exist; their ids match the Hand and MoJing props of level 13, and
        // ItemManager.GetItem returns null for any other id.
        ItemData[] items = { new ItemData { id = 20336, itemName = "Hand", sprite = new Sprite() }, new ItemData { id = 20337, itemName = "MoJing", sprite = new Sprite() } };
        boot.AddComponent<ItemManager>().itemDataAll = Asset<ItemDataAll>(a => a.itemDataAll = languages.Select(l => Asset<ItemGrounp>(g => g.itemGrounp = items)).ToList());
        // Reads Language/<code>.txt from the program's folder for each of the five codes; a
        // missing file throws before the game starts.
        boot.AddComponent<LocalizationManager>().languageData = Asset<LanguageData>(d => d.textAssets = languages.Select(l => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Language", l + ".txt")))).ToList());
        boot.AddComponent<NativeShare>();
        boot.AddComponent<AdmobInterface>();
        boot.SetActive(true);
    }

    /// <summary>
    /// Scene builder for "Game", run by Engine.Frame when that scene loads. The canvas stays
    /// inactive until the end, so UIGameManager, ItemPack and the others wake with all their fields
    /// set.
    /// </summary>
    static void BuildGame()
    {
        canvas = Make("Canvas", null, false).transform;
        // Objects tracked for an earlier build are gone, so tracking starts over.
        shown.Clear();
        Transform root = Make("UIGameManager", canvas).transform;
        UIGameManager ui = root.gameObject.AddComponent<UIGameManager>();
        root.gameObject.AddComponent<Example>();
        ui.tipPanel = Make("TipPanel", root, false);
        ui.tipPanel.AddComponent<TipPanel>().itemImage = Make("TipItem", ui.tipPanel.transform).GetComponent<Image>();
        // Clicking the tip panel closes it; TipPanel.OnDisable then runs the callback passed to
        // ItemPack.PutIn.
        ui.tipPanel.AddComponent<Button>().onClick.AddListener(() => ui.ClosePanel(ui.tipPanel));
        ui.SuccessPanel = Make("Success", root, false);
        ui.successIsNew = Make("New", ui.SuccessPanel.transform, false);
        ui.FailedPanel = Make("Failed", root, false);
        ui.failedIsNew = Make("New", ui.FailedPanel.transform, false);
        ui.ItemPack = Make("ItemPack", root, false);
        ItemPack pack = ui.ItemPack.AddComponent<ItemPack>();
        foreach (string slot in new[] { "Slot1", "Slot2", "Slot3", "Merge" })
        {
            // Each pass overwrites mergeItem, so it ends on "Merge"; ItemPack.Awake then takes the
            // other three as the ordinary slots.
            pack.mergeItem = Make(slot, ui.ItemPack.transform).AddComponent<ItemGrid>();
            // The icon takes no raycasts, so Engine ignores clicks and drops aimed at it.
            Make("Icon", pack.mergeItem.transform, false).GetComponent<Image>().raycastTarget = false;
        }
        ui.first = Make("First", root, false);
        ui.loadPanel = Make("Load", root, false);
        foreach (GameObject panel in new[] { ui.first, ui.loadPanel })
        {
            // foreach gives each lambda its own panel, so each Play button closes the panel it
            // sits on.
            Make("Play", panel.transform).AddComponent<Button>().onClick.AddListener(() => { ui.LoadLevel(); ui.ClosePanel(panel); });
        }
        ui.leftBtn = Make("LeftArrow", root);
        ui.leftBtn.AddComponent<Button>().onClick.AddListener(ui.OnLeft);
        ui.rightBtn = Make("RightArrow", root);
        ui.rightBtn.AddComponent<Button>().onClick.AddListener(ui.OnRight);
        ui.over = Make("Over", root, false);
        ui.levelText = Make("Title", root).AddComponent<Text>();
        ui.showLittlePanelTrans = root;
        // Level1 to Level24, all hidden, so index 12 is Level13; the empty players arrays let
        // Scene.HidePlayer run with nothing to hide.
        ui.gamePanelArray = Enumerable.Range(1, 24).Select(i => Make("Level" + i, root, false)).ToArray();
        foreach (GameObject panel in ui.gamePanelArray)
        {
            panel.AddComponent<Scene>().players = new GameObject[0];
        }
        // Only level 13 gets objects; the other panels stay empty.
        BuildLevel13(ui.gamePanelArray[12].GetComponent<Scene>());
        canvas.gameObject.SetActive(true);
    }

    static void BuildLevel13(Scene scene)
    {
        scene.levelType = LevelType.TwoMove;
        scene.bg = Make("Bg", scene.transform);
        scene.movePos = new[] { new Vector3(0, 0), new Vector3(-1280, 0) };
        Transform bg = scene.bg.transform;
        XiaoHuang hero = Make("XiaoHuang", bg).AddComponent<XiaoHuang>();
        hero.gameObject.AddComponent<Button>().onClick.AddListener(hero.ActionS13);
        Teacher teacher = Make("Teacher", bg).AddComponent<Teacher>();
        teacher.gameObject.AddComponent<Button>().onClick.AddListener(teacher.ActionS13);
        Make("Hand", bg).AddComponent<Prop>().id = 20336;
        Make("MoJing", bg).AddComponent<Prop>().id = 20337;
        Make("M4A1", bg);
        // These start hidden, so the shown/hidden output reports when any of them appears.
        foreach (string name in "M4A1No PanHu1 PanHu3 Hand2 Hand3 MoJing2 MoJing3 ZiDan Mid Top DOwn XiaoHuangYun".Split(' '))
        {
            Make(name, bg, false);
        }
        bg.Find("PanHu3").gameObject.AddComponent<Animator>().enabled = false;
        string[] markers = { "ZiDanStartPos", "ZiDanMindPos", "ZiDanPos", "ZiDanBaZiMidPos", "ZiDanBaZiTopPos", "ZiDanBaZiDownPos" };
        for (int i = 0; i < markers.Length; i++)
        {
            // Markers get distinct local positions; for example i = 4 gives (800, 100, 0), since 4
            // % 3 = 1.
            Make(markers[i], bg).transform.localPosition = new Vector3(200 * i, 100 * (i % 3), 0);
        }
    }
}
