/*
 * Covers props that are taken, combined or placed. Tests give Prop components item ids, move items
 * between scene and ItemPack with clicks, drops, or Engine.Drag from the Slot1 object, and assert
 * both the pack contents and which objects switched. Engine.Frame advances a single 0.1 s step
 * where a full Run is not needed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class LevelTests
{
    [Fact]
    public void GuanTieRingsWhenTheHeroHasClimbed()
    {
        var g = new Game(1, "XiaoHuang -XiangHuangPa XiangHuangPaHave XiangHuangPaHaveEnd GuanMuArea GuanTie -GuanMu -XiangHuangGuan -XiangHuangGuan2 -XiangHuangGuan3 -XiangHuangGuan4 Teacher RuanTi");
        g.Script<XiaoHuang>("XiaoHuang", "ActionS15");
        // Both Guan components and RuanTi's raycast start off. The last assertion checks that the
        // climb hands the raycast back to RuanTi and takes it away from GuanTie.
        g.Add<Guan>("GuanMuArea").enabled = false;
        g.Add<Guan>("GuanTie").enabled = false;
        g.Find("RuanTi").GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        g.Play();
        g.Click("XiaoHuang");
        g.Run(2.1f);
        g.Click("GuanTie");
        Assert.Equal("GuangGuangWu", SoundManager.Instance.bgm2.clip.name);
        g.Run(1.1f);
        Assert.True(g.On("XiaoHuang") && !g.On("XiangHuangPaHave") && !g.On("XiangHuangGuan4") && g.ui.isGameStart);
        Assert.True(g.Find("RuanTi").GetComponent<UnityEngine.UI.Image>().raycastTarget && !g.Find("GuanTie").GetComponent<UnityEngine.UI.Image>().raycastTarget);
    }

    [Fact]
    public void LuoBuPulledThreeTimesFeedsTheRabbit()
    {
        var g = new Game(1, "LuoBu Field -LuoBu2 -TuZi TuZiEnd");
        g.Script<LuoBu>("LuoBu", "Action");
        g.Add<Prop>("LuoBu").id = 20338;
        g.Add<LuoBu>("Field");
        g.Play();
        // Three pulls 1.1 s apart must take the LuoBu item. Dragging it onto Field then hides
        // LuoBu2, shows the rabbit and empties the pack.
        for (int i = 0; i < 3; i++)
        {
            g.Click("LuoBu");
            g.Run(1.1f);
        }
        Assert.True(ItemPack.Instance.IsContainsItem(20338) && !g.On("LuoBu"));
        Engine.Drag(g.Find("Slot1"), g.Find("Field"));
        g.Run(2.1f);
        Assert.True(g.On("TuZi") && !g.On("LuoBu2") && !ItemPack.Instance.HaveItem());
    }

    [Theory]
    [InlineData(20360, true, "男主厨师帽开心表情")]
    [InlineData(20370, false, "男主厨师帽头上竖线")]
    public void PanCooksFourIngredients(int last, bool won, string key)
    {
        var g = new Game(1, "Pan XiaoHuang -XiaoHuangHappy -FanQieJiDan -Cai -XiaoHuangHei -S1 -S2 -S3");
        var pan = g.Add<Pan>("Pan");
        // The first three correct ids each reveal one S object and leave the pack empty. The
        // fourth drop decides the outcome: 20360 is in rightIdGrounp and wins, 20370 is not and
        // loses.
        pan.rightIdGrounp = new[] { 20360, 20361, 20362, 20363 };
        pan.shoItems = new[] { g.Find("S1"), g.Find("S2"), g.Find("S3") };
        g.Play();
        g.Drop(20361, "Pan");
        g.Drop(20362, "Pan");
        g.Drop(20363, "Pan");
        Assert.True(g.On("S3") && !ItemPack.Instance.HaveItem());
        g.Drop(last, "Pan");
        Assert.False(g.On("S1") || g.On("XiaoHuang"));
        g.Ends(won, key);
    }

    [Fact]
    public void RedHandsTheHeroTurnsRed()
    {
        var g = new Game(1, "Red XiaoHuang -XiaoHuangMo -XiaoHuangRed");
        g.Script<Red>("Red", "Action");
        g.Play();
        g.Click("Red");
        g.Run(1.1f);
        Assert.True(g.On("XiaoHuangRed") && !g.On("XiaoHuangMo") && !g.On("Red") && g.ui.isGameStart);
    }

    [Fact]
    public void ShanIncenseOnTheBagBringsTheRain()
    {
        var g = new Game(1, "Shan -KouDai2 XiaoHuang -XiaoHuangGui2 CloundW -CloundB -Yu WeakMen MuscleMen WeakMenEnd");
        g.Add<Shan>("Shan");
        g.Play();
        // The two drops go in order, 20351 before 20349. After 4.1 s the dark cloud and rain are
        // up and both people are gone.
        g.Drop(20351, "Shan");
        g.Drop(20349, "Shan");
        g.Run(4.1f);
        Assert.True(g.On("CloundB") && g.On("Yu") && !g.On("WeakMen") && !g.On("MuscleMen"));
        g.Ends(true, "山上男主拜“萧”");
    }

    [Fact]
    public void WaterPlaysWhileAShowerRuns()
    {
        var g = new Game(1, "Water Water1 -Water2");
        g.Add<Water>("Water");
        g.Play();
        Assert.True(SoundManager.Instance.bgm2.isPlaying && SoundManager.Instance.bgm2.clip.name == "XiZao");
        // The XiZao sound follows Water1: turning it off and stepping one 0.1 s frame must stop
        // bgm2.
        g.Find("Water1").SetActive(false);
        Engine.Frame(0.1f);
        Assert.False(SoundManager.Instance.bgm2.isPlaying);
    }

    [Fact]
    public void XiShouTaiWashesTheRedHands()
    {
        var g = new Game(1, "XiShouTai -MuscleMen -XiaoHuang XiaoHuangRed -XiaoHuangRed2 -XiaoHuangXi");
        g.Script<XiShouTai>("XiShouTai", "Action");
        // players is set to the red-handed hero, which is the form the wash replaces with
        // XiaoHuangXi and then XiaoHuangRed2.
        g.scene.players = new[] { g.Find("XiaoHuangRed") };
        g.Play();
        g.Click("XiShouTai");
        Assert.True(g.On("XiaoHuangXi") && !g.On("XiaoHuangRed"));
        g.Run(1.1f);
        Assert.True(g.On("XiaoHuangRed2") && !g.On("XiaoHuangXi") && g.ui.isGameStart);
    }

    [Fact]
    public void XiaoAndTheAltarGiveTheFullBag()
    {
        var g = new Game(1, "Xiao Desk -JiSi ManKouDai");
        g.Add<Xiao>("Xiao");
        g.Add<Desk>("Desk");
        g.Add<Prop>("ManKouDai").id = 20351;
        g.Play();
        g.Drop(20350, "Xiao");
        g.Drop(20352, "Desk");
        // After the two drops scene.num must read 1. Dragging the pack item onto Desk then swaps
        // 20350 for 20351.
        Assert.True(!g.On("Xiao") && g.On("JiSi") && g.scene.num == 1);
        Engine.Drag(g.Find("Slot1"), g.Find("Desk"));
        Engine.Frame(0.1f);
        Assert.True(ItemPack.Instance.IsContainsItem(20351) && !ItemPack.Instance.IsContainsItem(20350) && !g.On("JiSi"));
    }

    [Fact]
    public void YouQiStoneScaresTheTeacherThenThePaintIsTaken()
    {
        var g = new Game(1, "YouQi -YouQi2 Teacher -TeacherQi -TeacherRun TeacherRunEnd");
        g.Script<YouQi>("YouQi", "Action");
        g.Add<Prop>("YouQi").id = 20328;
        g.Play();
        g.Drop(20327, "YouQi");
        // The stone drop sends the teacher running off within 2.6 s. Only after that does a click
        // take the paint 20328.
        g.Run(2.6f);
        Assert.True(!g.On("Teacher") && !g.On("TeacherRun") && g.ui.isGameStart);
        g.Click("YouQi");
        Assert.True(ItemPack.Instance.IsContainsItem(20328) && !g.On("YouQi"));
    }

    [Fact]
    public void ZhentouLiftedShowsThePhone()
    {
        var g = new Game(1, "Zhentou ZhentouEnd Phone");
        g.Script<Zhentou>("Zhentou", "Action");
        g.Add<Prop>("Phone").id = 20304;
        g.Play();
        g.Click("Zhentou");
        g.Run(1.1f);
        // A z component below -0.3 means a turn of at least about 35 degrees in the negative
        // direction, since z = sin(angle / 2) and sin(17.5) is about 0.3. The third click turns
        // the pillow back to 0.
        Assert.True(g.Find("Zhentou").transform.rotation.z < -0.3f);
        g.Click("Zhentou");
        Assert.True(ItemPack.Instance.IsContainsItem(20304) && !g.On("Phone"));
        g.Click("Zhentou");
        g.Run(1.1f);
        Assert.Equal(0, g.Find("Zhentou").transform.rotation.z, 3);
    }

    [Fact]
    public void ZombieTurnsAsTheViewComesBack()
    {
        var g = new Game(1, "Zombie -ZombieZhang -ZombieYouBai", LevelType.TwoMove);
        g.Add<Zombie>("Zombie");
        g.Play();
        // Two rounds of right then left, each 0.3 s apart, must leave the zombie in its
        // ZombieYouBai form.
        for (int i = 0; i < 2; i++)
        {
            g.Click("RightBtn");
            g.Run(0.3f);
            g.Click("LeftBtn");
            g.Run(0.3f);
        }
        Assert.True(g.On("ZombieYouBai") && !g.On("ZombieZhang") && !g.On("Zombie"));
    }

    [Fact]
    public void TeacherGivesTheHandAndGlassesAndTurnsTheHero()
    {
        var g = new Game(1, "Teacher Hand MoJing XiaoHuang -XiaoHuangRight");
        g.Script<Teacher>("Teacher", "ActionS13");
        g.Add<Prop>("Hand").id = 20336;
        g.Add<Prop>("MoJing").id = 20337;
        g.Play();
        g.Click("Teacher");
        g.Click("Teacher");
        Assert.True(ItemPack.Instance.IsContainsItem(20336) && ItemPack.Instance.IsContainsItem(20337) && !g.On("MoJing"));
        var teacher = g.Find("Teacher").GetComponent<Teacher>();
        // ActionS15 is called directly twice and toggles between XiaoHuang and XiaoHuangRight.
        teacher.ActionS15();
        Assert.True(g.On("XiaoHuangRight") && !g.On("XiaoHuang"));
        teacher.ActionS15();
        Assert.True(g.On("XiaoHuang") && !g.On("XiaoHuangRight"));
    }
}
