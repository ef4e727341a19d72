/*
 * xUnit tests that drive a Game harness through one level's UI and check the visible results. Each
 * test builds a fresh Game, sometimes with a level number and a space-separated list of scene
 * objects. The harness plays the level, clicks or drops items, and advances time with Run or
 * Engine.Frame. The tests then assert which objects are active, what PlayerPrefs holds, and which
 * scene is loaded. They cover background scrolling, the item pack and merge slot, the ending
 * panels, level navigation, and the tutorial.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PanelTests
{
    [Fact]
    public void ArrowsScrollThroughThreePositions()
    {
        var g = new Game(type: LevelType.ThreeMove);
        g.Play();
        // A ThreeMove level has three background x positions, 0, -100 and -200, and each arrow
        // tween settles within 0.3 s.
        g.Click("RightBtn");
        g.Run(0.3f);
        Assert.Equal(new Vector3(-100, 0), g.scene.bg.transform.localPosition);
        Assert.True(g.On("LeftBtn") && g.On("RightBtn"));
        g.Click("RightBtn");
        g.Run(0.3f);
        Assert.Equal(new Vector3(-200, 0), g.scene.bg.transform.localPosition);
        // At the last position only the left arrow stays visible. At the first position only the
        // right arrow does, as the next test shows.
        Assert.True(g.On("LeftBtn") && !g.On("RightBtn"));
        g.Click("LeftBtn");
        g.Run(0.3f);
        Assert.Equal(new Vector3(-100, 0), g.scene.bg.transform.localPosition);
    }

    [Fact]
    public void TwoPositionsEndAtTheSecond()
    {
        var g = new Game(type: LevelType.TwoMove);
        g.Play();
        g.Click("RightBtn");
        g.Run(0.3f);
        Assert.True(g.On("LeftBtn") && !g.On("RightBtn"));
        // ChangeBgPosition jumps straight to an index. Index 0 returns the background to the
        // origin and restores the arrow states of the first position.
        g.ui.ChangeBgPosition(0);
        g.Run(0.3f);
        Assert.Equal(Vector3.zero, g.scene.bg.transform.localPosition);
        Assert.True(!g.On("LeftBtn") && g.On("RightBtn"));
    }

    [Fact]
    public void AnItemFillsASlotAndTheTipPanelShowsIt()
    {
        var g = new Game(1, "Hand");
        g.Play();
        Assert.False(g.On("ItemPack"));
        bool closed = false;
        g.Add<Prop>("Hand").id = 20336;
        ItemPack.Instance.PutIn(g.Find("Hand").GetComponent<Prop>());
        // The same prop is put in twice, so the count for 20336 becomes 2. Only the second call
        // passes a callback, and it runs when the tip panel is clicked.
        ItemPack.Instance.PutIn(g.Find("Hand").GetComponent<Prop>(), () => closed = true);
        Assert.True(g.On("ItemPack") && g.On("TipPanel") && g.On("Icon"));
        Assert.Equal("20336", g.Find("TipItem").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(2, ItemPack.Instance.HaveItemNum(20336));
        // RemveItem takes away one copy, leaving one (2 → 1), so the item is still contained.
        // RemveAllItem then empties the pack.
        ItemPack.Instance.RemveItem(20336);
        Assert.True(ItemPack.Instance.IsContainsItem(20336));
        g.Click("TipPanel");
        Assert.True(closed && !g.On("TipPanel"));
        ItemPack.Instance.RemveAllItem(20336);
        Assert.False(ItemPack.Instance.HaveItem());
    }

    [Fact]
    public void DroppedItemsAreUsedUpKeptOrRefused()
    {
        var g = new Game(13, "M4A1 -M4A1No -Hand2 -XiaoHuangRun -Du3 -ShaoZi");
        g.Add<XiaoHuang>("M4A1");
        g.Play();
        // Each id dropped on M4A1 gets a different outcome. 20335 is used up. 20331 and 20300 stay
        // in the pack, with 20300 keeping the game running. 20302 ends the game and is removed.
        // 20336 is kept without revealing Hand2.
        g.Drop(20335, "M4A1");
        Assert.True(!g.On("M4A1No") && !ItemPack.Instance.HaveItem());
        g.Drop(20331, "M4A1");
        Assert.True(ItemPack.Instance.IsContainsItem(20331) && !g.On("Du3"));
        g.Drop(20300, "M4A1");
        Assert.True(ItemPack.Instance.IsContainsItem(20300) && g.ui.isGameStart);
        g.Drop(20302, "M4A1");
        Assert.False(g.ui.isGameStart || ItemPack.Instance.IsContainsItem(20302));
        g.Drop(20336, "M4A1");
        Assert.True(ItemPack.Instance.IsContainsItem(20336) && !g.On("Hand2"));
    }

    [Fact]
    public void TwoItemsOnTheMergeSlotMergeAndOneTappedStays()
    {
        var g = new Game();
        g.Play();
        // The first item dropped onto an empty merge slot is held there. The second, 20321, does
        // not merge with 20330 and is left in the pack.
        g.Drop(20330, "Merge");
        g.Drop(20321, "Merge");
        Assert.True(ItemPack.Instance.IsContainsItem(20321) && ItemPack.Instance.mergeItem.GetItem().id == 20330);
        ItemPack.Instance.mergeItem.RemveItem();
        g.Drop(20322, "Merge");
        // Clicking the merge slot while it holds 20322 keeps the item in place.
        g.Click("Merge");
        Assert.Equal(20322, ItemPack.Instance.mergeItem.GetItem().id);
        // 20321 dropped onto 20322 merges: the slot empties and 20325 joins the pack. The earlier
        // 20321 copy remains, giving a count of 1.
        g.Drop(20321, "Merge");
        Assert.True(ItemPack.Instance.mergeItem.isEmpty && ItemPack.Instance.IsContainsItem(20325));
        Assert.True(ItemPack.Instance.HaveItemNum(20321) == 1 && !ItemPack.Instance.IsContainsItem(20322));
    }

    [Fact]
    public void EndingsPopInAfterTwoSecondsWithSoundAdAndNewAchievement()
    {
        var g = new Game();
        g.ui.GameOver("ach");
        // Ending panels appear after a 2 s delay, so nothing shows at 1.9 s and the panel and
        // interstitial ad print appear by 2.1 s.
        g.Run(1.9f);
        Assert.False(g.Failed);
        Assert.Contains("ad: interstitial", Game.Print(() => g.Run(0.2f)));
        Assert.True(g.Failed && g.ui.failedIsNew.activeSelf);
        Assert.Equal("GameOver", SoundManager.Instance.bgm.clip.name);
        // The first time an achievement key is reached, it is stored as 1 and the "new" badge
        // shows. In the second game the key is preset, so the badge stays hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("ach"));
        // After another 0.5 s the panel's pop-in scale has reached 1.
        g.Run(0.5f);
        Assert.Equal(1, g.ui.FailedPanel.transform.localScale.x);
        g = new Game();
        PlayerPrefs.SetInt("ach", 1);
        g.ui.GameCompelete("ach");
        g.Run(2.1f);
        Assert.True(g.Success && !g.ui.successIsNew.activeSelf);
        Assert.Equal("GameCompelter", SoundManager.Instance.bgm.clip.name);
    }

    [Fact]
    public void NextRetryAndBack()
    {
        var g = new Game(23);
        g.Play();
        var first = g.ui;
        // Next from level 23 saves 24 and reloads the scene. The old UI object is destroyed, so it
        // compares equal to null.
        g.ui.Next();
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(24, PlayerPrefs.GetInt("JXCurrentLevel"));
        Assert.True(first == null && g.ui.currentLevel == 24);
        // Level 24 is the last level, so Next shows the Over object instead of loading a level.
        g.ui.Next();
        Assert.True(g.On("Over"));
        g.ui.Reset();
        Engine.Frame(0.1f);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // Going back records ChoicePanel under OpenPanel before loading StartGame.
        g.ui.OnBackBtn();
        Engine.Frame(0.1f);
        Assert.Equal("ChoicePanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OpenAndCloseImage()
    {
        var g = new Game();
        var canvas = g.Find("Little").GetComponent<CanvasGroup>();
        // CloseImage hides the group and turns off raycast blocking and interactivity. OpenImage
        // restores all three.
        g.ui.CloseImage(canvas);
        Assert.True(canvas.alpha == 0 && !canvas.blocksRaycasts && !canvas.interactable);
        g.ui.OpenImage(canvas);
        Assert.True(canvas.alpha == 1 && canvas.blocksRaycasts && canvas.interactable);
    }

    [Fact]
    public void KeyDClearsSavedData()
    {
        new Game();
        Engine.Press(KeyCode.D);
        Engine.Frame(0.1f);
        Assert.False(PlayerPrefs.HasKey("OpenPanel"));
    }

    [Fact]
    public void SuccessPanelPromotesAGame()
    {
        var g = new Game();
        // A second game entry is added, and the test uses Single to find whichever entry's sprite
        // is displayed. That entry's url is the one opened on click.
        g.games.games.Add(new GameUrl { url = "u2", sprite = new Sprite() });
        g.ui.GameCompelete();
        g.Run(2.1f);
        var shown = g.games.games.Single(x => x.sprite == g.Find("GameImage").GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.False(g.On("Succeed"));
        Assert.Equal("open url: " + shown.url + "\n", Game.Print(() => g.Click("GameImage")));
    }

    [Fact]
    public void TheEndingRunsOffBackToStartGame()
    {
        var g = new Game(24, "XiaoHuang WeakMen MuscleMen -XiaoHuangRun -WeakMenRun -MuscleMenRun Teacher -TeacherRun XiaoHuangRunEnd");
        // The end marker is placed at x 900 for the runners to head toward.
        g.Find("XiaoHuangRunEnd").transform.position = new Vector3(900, 0);
        var over = g.Add<Over>("Over");
        over.gameObjects = g.scene.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray();
        g.Play();
        g.ui.Next();
        // The ending runs in stages: runners replace the standing figures by 2.1 s, the teacher
        // runs by 5.1 s, and StartGame is loaded by 8.1 s.
        g.Run(2.1f);
        Assert.True(g.On("XiaoHuangRun") && !g.On("XiaoHuang"));
        g.Run(3f);
        Assert.True(g.On("TeacherRun") && !g.On("XiaoHuangRun") && !g.On("WeakMenRun"));
        g.Run(3f);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AchievementArtCheck()
    {
        var g = new Game();
        var test = g.Add<Test>("Little");
        test.achievementGrounp = ScriptableObject.CreateInstance<AchievementGrounp>();
        test.achievementGrounp.achievementGrounps = new[] { new AchievementData { id = 11 }, new AchievementData { id = 12 } };
        // Only one sprite is supplied. Id 11 receives a11, while id 12 has no match and triggers
        // the printed message.
        test.sprites = new[] { new Sprite { name = "a11" } };
        Assert.Contains("图片为空,id为12\n", Game.Print(g.Play));
        Assert.Equal("a11", test.achievementGrounp.achievementGrounps[0].sprite.name);
    }

    [Fact]
    public void TutorialStepsPointAndComplete()
    {
        var g = new Game(1, "-Tutorial Tutorial/S1 Tutorial/S2 Tutorial/S3 Tutorial/S4 -Tutorial/Hand End");
        var t = g.Add<Tutorial>("Tutorial");
        t.steps = new[] { g.Find("S1"), g.Find("S2"), g.Find("S3"), g.Find("S4") };
        t.hand = g.Find("Hand");
        t.end1 = g.Find("End").transform;
        // The hand pointer is expected to travel to End at x 50 within 1.6 s.
        g.Find("End").transform.position = new Vector3(50, 0);
        g.Play();
        g.Find("Tutorial").SetActive(true);
        Engine.Frame(0.1f);
        Assert.True(g.On("S1") && !g.On("S2"));
        t.Next();
        t.Next();
        Assert.True(g.On("S3") && g.On("Hand"));
        g.Run(1.6f);
        Assert.Equal(50, g.Find("Hand").transform.position.x);
        t.Next();
        Assert.True(g.On("S4") && g.On("ItemPack"));
        // Action finishes the tutorial level. Success follows after the 2 s delay, and the named
        // PlayerPrefs key is set.
        t.Action();
        g.Run(2.1f);
        Assert.True(g.Success && PlayerPrefs.HasKey("女主开门"));
    }
}
