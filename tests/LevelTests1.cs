using UnityEngine;
using Xunit;

public class LevelTests1
{
    [Fact]
    public void BGMoveRunsPastTheBunShopAndTheSmokeToTheEnd()
    {
        var g = new Game(1, "XiaoHuang Teacher -Kou WeakMen MuscleMen -XiaoHuangRun -WeakMenRun -MuscleMenRun -Du -Du2 -Du4 -Du3 -XiaoHuangDown MuscleMenEnd Bg Bg/BaoZi Bg/Clound Bg/DuWu");
        g.Find("BaoZi").transform.position = new Vector3(1000, 0);
        g.Find("Clound").transform.position = new Vector3(2000, 0);
        g.Find("DuWu").transform.position = new Vector3(3000, 0);
        g.Add<BGMove>("Bg");
        g.Add<XiaoHuang>("XiaoHuang");
        g.Add<XiaoHuang>("XiaoHuangRun");
        g.Play();
        g.Drop(20368, "XiaoHuang");
        g.Run(12.5f);
        Assert.True(g.On("XiaoHuangRun") && !g.On("XiaoHuang") && g.scene.bgMove.isYu);
        g.Drop(20331, "XiaoHuangRun");
        g.Run(14);
        Assert.True(g.On("Du") && g.On("Du3") && !g.On("XiaoHuangDown"));
        g.Ends(true);
    }

    [Fact]
    public void BGMoveStopsAtTheBunShopWithoutTheMask()
    {
        var g = new Game(1, "XiaoHuang -XiaoHuangLiu Teacher -TeacherJiao -Kou BaoZi");
        g.Add<BGMove>("BaoZi");
        g.Play();
        Assert.True(g.On("XiaoHuangLiu") && g.On("TeacherJiao"));
        g.Ends(false, "包子铺前男主背着包站立流口水");
    }

    [Fact]
    public void LeftBringsShadeOverTheThreeByPlaneAndWind()
    {
        var g = new Game(1, "Left -Plane2 Plane2End Teacher -TeacherTai ThreePeople ThreePeopleEnd1 ThreePeopleEnd2 ThreePeopleEnd3 WeakMen MuscleMen XiaoHuang -Wind Mao -TeacherGuangRun -TeacherEnd2");
        g.Script<Left>("Left").normalPeople = new[] { new Sprite(), new Sprite(), new Sprite() };
        g.Add<Animator>("Mao").enabled = false;
        g.Play();
        g.Drop(20367, "Left");
        g.Run(3.1f);
        Assert.Same(g.Find("Left").GetComponent<Left>().normalPeople[0], g.Find("WeakMen").GetComponent<UnityEngine.UI.Image>().sprite);
        g.Drop(20348, "Left");
        g.Run(1);
        Assert.True(g.Find("Mao").GetComponent<Animator>().enabled);
        g.Run(8);
        Assert.True(g.On("Teacher") && !g.On("TeacherEnd2") && g.ui.isGameStart);
        g.Drop(20367, "Left");
        g.Run(2.1f);
        g.Ends(true, "三人在阴影下正常肤色");
    }

    [Fact]
    public void PaperGivesThePlaneThenShowsThePen()
    {
        var g = new Game(1, "Paper Plane -Bi");
        g.Script<Paper>("Paper", "Action");
        g.Add<Prop>("Plane").id = 20367;
        g.Play();
        g.Click("Paper");
        Assert.True(ItemPack.Instance.IsContainsItem(20367) && !g.On("Plane"));
        g.Click("Paper");
        Assert.True(g.On("Bi") && !g.On("Paper"));
    }

    [Fact]
    public void TeacherMoveReachesTheHeroAndFails()
    {
        var g = new Game(1, "Teacher -TeacherAngry");
        g.Find("TeacherAngry").transform.localPosition = new Vector3(300, 0);
        g.Add<TeacherMove>("Teacher");
        g.Play();
        g.Run(10.1f);
        Assert.True(g.On("TeacherAngry") && !g.Find("Teacher").GetComponent<UnityEngine.UI.Image>().enabled);
        g.Ends(false, "班主任到了男主旁边生气状&上面是肌肉男在打拳");
    }

    [Fact]
    public void TimerMoveTansTheThreeThenFails()
    {
        var g = new Game(1, "Sun WeakMen MuscleMen XiaoHuang");
        var timer = g.Add<TimerMove>("Sun");
        timer.HeiState = new[] { new Sprite(), new Sprite(), new Sprite() };
        timer.Hei2State = new[] { new Sprite(), new Sprite(), new Sprite() };
        g.Play();
        g.Run(5.1f);
        Assert.Same(timer.HeiState[0], g.Find("WeakMen").GetComponent<UnityEngine.UI.Image>().sprite);
        g.Run(20);
        Assert.Same(timer.Hei2State[2], g.Find("XiaoHuang").GetComponent<UnityEngine.UI.Image>().sprite);
        g.Ends(false, "超黑的文弱男（三人超黑失败时）");
    }
}
