/*
 * xUnit tests that drive the whole game through the Game harness and check what a player or the
 * saved data would show: restored progress, tips and texts that follow the language, sound toggles
 * and their saved values, level unlocking, sharing and ads, tap ripples and the panel that opens
 * at level start. Most tests build a booted Game with the Game scene loaded. Tests that need saved
 * values first pass boot: false, set PlayerPrefs, then call Boot and Load themselves. Expected
 * values rest on the data Game.Boot builds, such as tips named "tip" plus the index of their
 * group.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FrameTests
{
    [Fact]
    public void BootRestoresProgressLanguageAndSound()
    {
        var g = new Game(boot: false);
        PlayerPrefs.SetString("Language", "JP");
        PlayerPrefs.SetInt("Bgm", 0);
        g.Boot();
        Assert.Equal(3, GameManager.Instance.currenMaxLevel);
        // "tip3" is the tip of the fourth of the five groups Boot builds, the group expected for
        // "JP".
        Assert.Equal("tip3", GameManager.Instance.GetTip(2));
        Assert.Equal("StartPanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Assert.True(SoundManager.Instance.bgm.mute);
        Assert.False(SoundManager.Instance.effect.mute);
    }

    [Theory]
    [InlineData(SystemLanguage.ChineseTraditional, "tip1")]
    [InlineData(SystemLanguage.Korean, "tip4")]
    [InlineData(SystemLanguage.English, "tip2")]
    public void TipsFollowTheSystemLanguage(SystemLanguage language, string tip)
    {
        // The language is static, so it is put back to English right after the game is built and
        // does not carry into later tests.
        Application.systemLanguage = language;
        new Game();
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal(tip, GameManager.Instance.GetTip(2));
        // tip[3] is the group digit: for Korean, "tip4" goes with the strategy "way4".
        Assert.Equal("way" + tip[3], GameManager.Instance.GetGong(2));
        // The sprite is expected from the first group, "2.0", whatever the language.
        Assert.Equal("2.0", GameManager.Instance.GetSprite(2).name);
        Assert.Null(GameManager.Instance.GetTip(5));
        Assert.Null(GameManager.Instance.GetSprite(5));
    }

    [Fact]
    public void SoundButtonsMuteSaveAndPlayTheirClip()
    {
        new Game().Play();
        // One press of each button mutes its source and saves 0. A second press of the bgm button
        // unmutes it and saves 1.
        GameManager.Instance.OnBgmBtn();
        GameManager.Instance.OnEffectBtn();
        Assert.True(SoundManager.Instance.bgm2.mute && SoundManager.Instance.effect.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("Bgm") + PlayerPrefs.GetInt("Effect"));
        GameManager.Instance.OnBgmBtn();
        Assert.False(SoundManager.Instance.bgm.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("Bgm"));
        SoundManager.Instance.PlayBgm2(SoundType.Feng, true);
        SoundManager.Instance.PlayEffect(SoundType.Qiang);
        Assert.Equal("Feng", SoundManager.Instance.bgm2.clip.name);
        Assert.True(SoundManager.Instance.bgm2.loop && SoundManager.Instance.bgm2.isPlaying);
        Assert.Equal("Qiang", SoundManager.Instance.effect.clip.name);
        Assert.Equal("bgm", SoundManager.Instance.bgm.clip.name);
    }

    [Fact]
    public void FirstCompletionUnlocksTheNextLevelOnce()
    {
        var g = new Game(boot: false);
        PlayerPrefs.SetInt("JXcurrentMaxLevel", 5);
        g.Boot();
        g.Load();
        // Completing the same level twice still raises the saved maximum only from 5 to 6.
        g.ui.GameCompelete();
        g.ui.GameCompelete();
        Assert.Equal(6, PlayerPrefs.GetInt("JXcurrentMaxLevel"));
        // 24 is the last of the 24 level panels Game builds, so Next is expected to leave the
        // maximum there.
        GameManager.Instance.currenMaxLevel = 24;
        GameManager.Instance.Next();
        Assert.Equal(24, GameManager.Instance.currenMaxLevel);
    }

    [Fact]
    public void ChangeOfLanguageReloadsEveryText()
    {
        new Game();
        PlayerPrefs.SetString("Language", "CT");
        // After the language change, one frame lets Reset finish. The expected values come from
        // the second group of each data list, which matches CT's second place in the language list
        // Boot loads.
        GameManager.Instance.Reset();
        Engine.Frame(0.1f);
        Assert.Equal("tip1", GameManager.Instance.GetTip(2));
        Assert.Equal("1:20301", ItemManager.Instance.GetItem(20301).itemName);
        Assert.Same(AchievementManager.Instance.achievementAll.achievement[1], AchievementManager.Instance.achievementGrounp);
        Assert.Equal("第", LocalizationManager.Instance.GetValue("Level"));
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShareRateAndAds()
    {
        new Game();
        bool rewarded = false;
        var output = Game.Print(() =>
        {
            GameManager.Instance.Share();
            GameManager.Instance.Comment();
            GameManager.Instance.ShowAdsVedio(() => rewarded = true);
            GameManager.Instance.ShowAdsCa();
        });
        Assert.Equal("share: https://www.taptap.com/app/167317\nopen url: https://www.taptap.com/app/174689\nad: reward video\nad: interstitial\n", output);
        Assert.True(rewarded);
    }

    [Fact]
    public void ATapLeavesARipple()
    {
        var g = new Game();
        g.Find("LevelText").transform.position = new Vector3(5, 7);
        g.Click("LevelText");
        Engine.Frame(0.1f);
        // The ripple is a clone of the inactive "Ripple" object Boot makes, so it is searched for
        // among inactive objects too.
        var ripple = g.ui.GetComponentsInChildren<Transform>(true).Single(t => t.name == "Ripple(Clone)");
        Assert.Equal(new Vector3(5, 7), ripple.position);
    }

    [Fact]
    public void LevelStartOpensTheSavedLevelAlone()
    {
        var g = new Game(3);
        Engine.Frame(0.1f);
        Assert.True(g.On("First"));
        Assert.Equal("Level 3", g.ui.levelText.text);
        Assert.False(g.On("LeftBtn") || g.On("RightBtn"));
        Assert.Equal("bgm", SoundManager.Instance.bgm.clip.name);
        g.Play();
        // Play presses the First panel's button, which loads the level and closes the panel,
        // leaving only Level3 active.
        Assert.Equal(new[] { "Level3" }, g.ui.gamePanelArray.Where(p => p.activeSelf).Select(p => p.name));
        Assert.False(g.On("First"));
    }

    [Fact]
    public void ReturningChinesePlayerGetsTheLoadPanelArrowsAndChineseTitle()
    {
        var g = new Game(type: LevelType.TwoMove, boot: false);
        g.Boot();
        PlayerPrefs.SetString("Language", "CN");
        // A saved First of 1 marks a returning player, who is expected to get the Load panel. On
        // level 1 only the right arrow shows.
        PlayerPrefs.SetInt("First", 1);
        g.Load();
        Engine.Frame(0.1f);
        Assert.True(g.On("Load"));
        Assert.Equal("第1关", g.ui.levelText.text);
        Assert.True(g.On("RightBtn"));
        Assert.False(g.On("LeftBtn"));
    }
}
