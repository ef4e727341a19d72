using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does what Unity does when it loads the boot scene and the "Game" scene, then plays as a player would.
public class Game
{
    public List<GameObject> all = new List<GameObject>();
    public GameObject boot, panel;
    public UIGameManager ui;
    public Scene scene;
    public GameUrlGrounp games = ScriptableObject.CreateInstance<GameUrlGrounp>();
    string objs;
    int level;
    LevelType type;

    /// <summary>
    /// Engine.Reset runs before anything is built. With boot false nothing more is made, so a test
    /// can save PlayerPrefs before it calls Boot and Load.
    /// </summary>
    public Game(int level = 1, string objs = "", LevelType type = LevelType.Cut, bool boot = true)
    {
        this.level = level;
        this.objs = objs;
        this.type = type;
        Engine.Reset();
        if (boot)
        {
            Boot();
            Load();
        }
    }

    public void Boot()
    {
        // The boot object stays inactive while it is filled. AddComponent wakes behaviours only on
        // an active object, so every manager gets its fields before SetActive(true) activates them
        // together.
        boot = Obj("Boot", null, false);
        var gm = boot.AddComponent<GameManager>();
        gm.tipDataAll = ScriptableObject.CreateInstance<TipDataAll>();
        // There are five tip groups. Group i has one tip for level 2, with tip "tip" + i, strategy
        // "way" + i and a sprite named "2." + i.
        gm.tipDataAll.tipDataAll = Enumerable.Range(0, 5).Select(i => Asset<TipDataGrounp>(g => g.tipDatas = new[] { new TipData { Level = 2, tip = "tip" + i, strategy = "way" + i, sprite = new Sprite { name = "2." + i } } })).ToList();
        gm._MergeItemGrounp = Asset<MergeItemGrounp>(g => g.mergeItemDatas = new[] { new MergeItemData { idGrounp = new[] { 20321, 20322 }, mergeId = 20325 } });
        gm.quan = Obj("Ripple", boot, false);
        var sound = boot.AddComponent<SoundManager>();
        sound.bgm = boot.AddComponent<AudioSource>();
        sound.bgm2 = boot.AddComponent<AudioSource>();
        sound.effect = boot.AddComponent<AudioSource>();
        sound.soundDatas = System.Enum.GetValues<SoundType>().Select(t => new SoundData { soundType = t, audioClip = new AudioClip { name = t.ToString() } }).ToList();
        boot.AddComponent<AchievementManager>().achievementAll = Asset<AchievementAll>(a => a.achievement = Enumerable.Range(0, 5).Select(i => Asset<AchievementGrounp>(g => g.achievementGrounps = new AchievementData[0])).ToList());
        // There are five item groups, each with ids 20300 to 20379 named group:id, so item 20301
        // of group 1 is "1:20301".
        boot.AddComponent<ItemManager>().itemDataAll = Asset<ItemDataAll>(a => a.itemDataAll = Enumerable.Range(0, 5).Select(i => Asset<ItemGrounp>(g => g.itemGrounp = Enumerable.Range(20300, 80).Select(id => new ItemData { id = id, itemName = i + ":" + id, sprite = new Sprite { name = "" + id } }).ToArray())).ToList());
        // Reads Language/CN.txt through Language/KR.txt relative to the working directory, in the
        // order CN CT EN JP KR.
        boot.AddComponent<LocalizationManager>().languageData = Asset<LanguageData>(d => d.textAssets = "CN CT EN JP KR".Split(' ').Select(n => new TextAsset(File.ReadAllText("Language/" + n + ".txt"))).ToList());
        boot.AddComponent<NativeShare>();
        boot.AddComponent<AdmobInterface>();
        boot.SetActive(true);
        Engine.Frame(0.1f);
    }

    public void Load()
    {
        Engine.AddScene("Game", Build);
        PlayerPrefs.SetInt("JXCurrentLevel", level);
        SceneManager.LoadScene("Game");
        Engine.Frame(0.1f);
    }

    static T Asset<T>(System.Action<T> set) where T : ScriptableObject, new()
    {
        T asset = ScriptableObject.CreateInstance<T>();
        set(asset);
        return asset;
    }

    public GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        go.AddComponent<CanvasGroup>();
        go.AddComponent<Animator>().enabled = false;
        // SetParent keeps the world position, so each new object stays at the world origin and its
        // local position becomes minus its parent's position.
        go.SetActive(active);
        go.transform.SetParent(parent?.transform);
        all.Add(go);
        return go;
    }

    public GameObject Find(string name)
    {
        // Destroyed objects compare equal to null and are skipped. Among the rest, objects active
        // in the hierarchy come first, and otherwise creation order decides, because OrderBy keeps
        // ties in order. For example, both "New" objects are inactive, so the one under Success is
        // found. Gives null when no name matches.
        return all.Where(o => o != null && o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
    }

    public T Add<T>(string name) where T : Component, new()
    {
        return Find(name).AddComponent<T>();
    }

    // The level script T on the object `on`, its method `action` on that object's Button.
    public T Script<T>(string on, string action = null) where T : Component, new()
    {
        T script = Add<T>(on);
        if (action != null)
        {
            // CreateDelegate looks up the method by name on the script and throws if there is no
            // matching parameterless void method.
            Button(on, (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), script, action));
        }
        return script;
    }

    // A level script on the first object of `objs` played to its ending: `id` dropped on it, or its `action` clicked.
    // A BGMove on the background, stopped, stands for the level's (Scene.Init finds it).
    public static void Ending(System.Type script, string objs, string action, int id, float seconds, bool won, string key)
    {
        var g = new Game(1, objs, LevelType.TwoMove);
        string on = objs.Split(' ')[0];
        // Script<T> is called through reflection because the script type is only known at run
        // time.
        typeof(Game).GetMethod("Script").MakeGenericMethod(script).Invoke(g, new object[] { on, action });
        g.scene.bg.AddComponent<BGMove>().enabled = false;
        g.Play();
        if (id != 0)
        {
            g.Drop(id, on);
        }
        g.Click(on);
        g.Run(seconds);
        g.Ends(won, key);
    }

    // The ending 2 s later: its panel and the achievement it names.
    public void Ends(bool won, string key = null)
    {
        Run(2.1f);
        Assert.True(won ? Success && !Failed : Failed && !Success);
        Assert.True(string.IsNullOrEmpty(key) || PlayerPrefs.HasKey(key));
    }

    /// <summary>
    /// Reuses the object's Button if it has one, so listeners add up.
    /// </summary>
    public void Button(string name, UnityAction action)
    {
        (Find(name).GetComponent<Button>() ?? Find(name).AddComponent<Button>()).onClick.AddListener(action);
    }

    void Build()
    {
        // The canvas stays inactive until the end of Build, so the UI objects wake only after all
        // fields are set.
        var canvas = Obj("Canvas", null, false);
        var go = Obj("UIGameManager", canvas);
        ui = go.AddComponent<UIGameManager>();
        go.AddComponent<Example>();
        ui.tipPanel = Obj("TipPanel", go, false);
        ui.tipPanel.AddComponent<TipPanel>().itemImage = Obj("TipItem", ui.tipPanel).GetComponent<Image>();
        Button("TipPanel", () => ui.ClosePanel(ui.tipPanel));
        ui.SuccessPanel = Obj("Success", go, false);
        ui.successIsNew = Obj("New", ui.SuccessPanel, false);
        var success = ui.SuccessPanel.AddComponent<Success>();
        success.game = games;
        games.games = new List<GameUrl> { new GameUrl { url = "u1", sprite = new Sprite() } };
        success.succeed = Obj("Succeed", ui.SuccessPanel);
        success.image = Obj("GameImage", ui.SuccessPanel).GetComponent<Image>();
        Button("GameImage", success.OnBtn);
        ui.FailedPanel = Obj("Failed", go, false);
        ui.failedIsNew = Obj("New", ui.FailedPanel, false);
        ui.ItemPack = Obj("ItemPack", go, false);
        var pack = ui.ItemPack.AddComponent<ItemPack>();
        foreach (var slot in "Slot1 Slot2 Slot3 Slot4 Merge".Split(' '))
        {
            // After the loop, mergeItem is the last slot, "Merge". Each slot gets an inactive Icon
            // whose image takes no raycasts.
            pack.mergeItem = Obj(slot, ui.ItemPack).AddComponent<ItemGrid>();
            Obj("Icon", pack.mergeItem.gameObject, false).GetComponent<Image>().raycastTarget = false;
        }
        ui.first = Obj("First", go, false);
        ui.loadPanel = Obj("Load", go, false);
        foreach (var p in new[] { ui.first, ui.loadPanel })
        {
            // Both the First and the Load panel get a Play button that loads the level and closes
            // that panel. Find prefers the object active in the hierarchy, so Click("Play")
            // presses the button of whichever panel is showing.
            Obj("Play", p).AddComponent<Button>().onClick.AddListener(() => { ui.LoadLevel(); ui.ClosePanel(p); });
        }
        ui.leftBtn = Obj("LeftBtn", go);
        ui.rightBtn = Obj("RightBtn", go);
        Button("LeftBtn", ui.OnLeft);
        Button("RightBtn", ui.OnRight);
        ui.over = Obj("Over", go, false);
        ui.levelText = Obj("LevelText", go).AddComponent<Text>();
        ui.showLittlePanelTrans = Obj("Little", go).transform;
        ui.gamePanelArray = Enumerable.Range(1, 24).Select(i => Obj("Level" + i, go, false)).ToArray();
        // level must be 1 to 24, since it indexes the 24 panels.
        panel = ui.gamePanelArray[level - 1];
        scene = panel.AddComponent<Scene>();
        scene.levelType = type;
        scene.players = new GameObject[0];
        if (type != LevelType.Cut)
        {
            scene.bg = Obj("Bg", panel);
            scene.movePos = new[] { new Vector3(0, 0), new Vector3(-100, 0), new Vector3(-200, 0) };
        }
        foreach (var token in objs.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            // A token "-Door/Key" makes an inactive "Key" under the object Find gives for "Door".
            // A plain "Key" is active and goes under the level's panel.
            var name = token.TrimStart('-').Split('/');
            Obj(name.Last(), name.Length > 1 ? Find(name[0]) : panel, token[0] != '-');
        }
        foreach (var p in ui.gamePanelArray.Where(p => p.GetComponent<Scene>() == null))
        {
            p.AddComponent<Scene>().players = new GameObject[0];
        }
        canvas.SetActive(true);
    }

    // The first frame (Start), then the load panel's button.
    public void Play()
    {
        Engine.Frame(0.1f);
        Click("Play");
        Engine.Frame(0.1f);
    }

    public void Click(string name)
    {
        Engine.Click(Find(name));
    }

    public void Drop(int id, string name)
    {
        ItemPack.Instance.PutIn(ItemManager.Instance.GetItem(id));
        // The slot is found after PutIn by the id of the item it holds; First throws if no slot
        // has it.
        Engine.Drag(all.First(o => o != null && o.GetComponent<ItemGrid>()?.GetItem()?.id == id), Find(name));
        Engine.Frame(0.1f);
    }

    public static string Print(System.Action action)
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        action();
        System.Console.SetOut(console);
        return output.ToString();
    }

    public void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    public bool On(string name)
    {
        // Uses activeSelf, so an object counts as on even when a parent is inactive.
        return Find(name).activeSelf;
    }

    public bool Success
    {
        get { return ui.SuccessPanel.activeSelf; }
    }

    public bool Failed
    {
        get { return ui.FailedPanel.activeSelf; }
    }
}
