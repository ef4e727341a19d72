/*
 * Drives single level scenes through the Game helper. Each test builds a scene from a
 * space-separated list of object names, attaches components with Add or Script, and calls Play. It
 * then feeds item drops, clicks and elapsed seconds before asserting which objects are on, which
 * sprites, sounds and pack items result, and finally calls Ends with the expected win flag and
 * ending key. In the name lists a slash nests a child under its parent. Dashed names are the ones
 * the assertions later expect to see switched on, such as XiaoHuangSan. Script attaches a
 * component together with the name of the method a click on that object runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class LevelTests
{
    /// <summary>
    /// The three background children sit at x 1000, 2000 and 3000, so the scrolling Bg meets each
    /// one at a different point. The first drop of 20368 on the hero must swap in the run form and
    /// set bgMove.isYu within 12.5 s. The second drop, 20331 on the run form, must then reach Du
    /// and Du3 within 14 s without XiaoHuangDown.
    /// </summary>
    [Fact]
    public void BGMoveRunsPastTheBunShopAndTheSmokeToTheEnd()
    {
        var g = new Game(1, "XiaoHuang Teacher -Kou WeakMen MuscleMen -XiaoHuangRun -WeakMenRun -MuscleMenRun -Du -Du2 -Du4 -Du3 -XiaoHuangDown MuscleMenEnd Bg Bg/BaoZi Bg/Clound Bg/DuWu");
        g.Find("BaoZi").transform.position = new Vector3(1000, 0);
        g.Find("Clound").transform.position = new Vector3(2000, 0);
        g.Find("DuWu").transform.position = new Vector3(3000, 0);
        g.Add<BGMove>("Bg");
        // Both hero forms carry XiaoHuang because the second drop targets XiaoHuangRun, which the
        // first drop has swapped in for XiaoHuang.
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
    public void UmbrellaBeforeTheRainLosesAndStopsTheRoad()
    {
        // Level 24 is used so that the PlayerPrefs key checked below, JXComplete24, belongs to
        // this level.
        var g = new Game(24, "XiaoHuang XiaoHuangRun -XiaoHuangSan Teacher -TeacherJiao WeakMen -MuscleMenRun -WeakMenRun MuscleMenEnd Bg Bg/BaoZi Bg/Clound Bg/DuWu");
        g.Find("Bg").transform.position = new Vector3(1000, 0);
        g.Add<BGMove>("Bg");
        g.Add<XiaoHuang>("XiaoHuang");
        g.Play();
        g.Drop(20369, "XiaoHuang");
        g.Run(28);
        // The missing JXComplete24 key shows that the loss left this level's key unset.
        Assert.True(g.On("XiaoHuangSan") && g.On("TeacherJiao") && !PlayerPrefs.HasKey("JXComplete24"));
        g.Ends(false, "阵雨下，男主背着包拿着伞");
    }

    [Fact]
    public void BGMoveStopsAtTheBunShopWithoutTheMask()
    {
        // No drop and no Run happen here: BGMove on BaoZi must put up the drooling hero and
        // TeacherJiao straight after Play, because Kou never appears.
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
        // Assert.Same below compares references, so the WeakMen image must end up holding exactly
        // normalPeople[0], not an equal copy.
        g.Script<Left>("Left").normalPeople = new[] { new Sprite(), new Sprite(), new Sprite() };
        // Mao's Animator starts disabled, so the check after the 20348 drop proves that drop
        // enabled it.
        g.Add<Animator>("Mao").enabled = false;
        g.Play();
        g.Drop(20367, "Left");
        g.Run(3.1f);
        Assert.Same(g.Find("Left").GetComponent<Left>().normalPeople[0], g.Find("WeakMen").GetComponent<UnityEngine.UI.Image>().sprite);
        g.Drop(20348, "Left");
        g.Run(1);
        Assert.True(g.Find("Mao").GetComponent<Animator>().enabled);
        g.Run(8);
        // After the 8 s run the teacher must still be on, TeacherEnd2 off, and the game running,
        // so 20348 alone has not ended the level.
        Assert.True(g.On("Teacher") && !g.On("TeacherEnd2") && g.ui.isGameStart);
        // A second drop of 20367 on Left, then 2.1 s, brings the winning ending.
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
        // The first click takes item 20367 and hides Plane. The second click on the same object
        // shows Bi and hides Paper, so the component's reaction depends on how many clicks came
        // before.
        g.Click("Paper");
        Assert.True(ItemPack.Instance.IsContainsItem(20367) && !g.On("Plane"));
        g.Click("Paper");
        Assert.True(g.On("Bi") && !g.On("Paper"));
    }

    [Fact]
    public void TeacherMoveReachesTheHeroAndFails()
    {
        var g = new Game(1, "Teacher -TeacherAngry");
        // TeacherAngry is placed 300 units away on local x, which gives the walking teacher a
        // fixed distance to cover within the 10.1 s run.
        g.Find("TeacherAngry").transform.localPosition = new Vector3(300, 0);
        g.Add<TeacherMove>("Teacher");
        g.Play();
        g.Run(10.1f);
        // On arrival the Teacher image is disabled rather than its object turned off, so only the
        // image's enabled flag is asserted.
        Assert.True(g.On("TeacherAngry") && !g.Find("Teacher").GetComponent<UnityEngine.UI.Image>().enabled);
        g.Ends(false, "班主任到了男主旁边生气状&上面是肌肉男在打拳");
    }

    [Fact]
    public void TimerMoveTansTheThreeThenFails()
    {
        var g = new Game(1, "Sun WeakMen MuscleMen XiaoHuang");
        var timer = g.Add<TimerMove>("Sun");
        // Both arrays hold three distinct sprites, one per person, and Assert.Same checks that the
        // exact array element was applied.
        timer.HeiState = new[] { new Sprite(), new Sprite(), new Sprite() };
        timer.Hei2State = new[] { new Sprite(), new Sprite(), new Sprite() };
        g.Play();
        g.Run(5.1f);
        Assert.Same(timer.HeiState[0], g.Find("WeakMen").GetComponent<UnityEngine.UI.Image>().sprite);
        // The second check comes at 25.1 s in total, 5.1 + 20, and expects the hero to show the
        // third Hei2State sprite.
        g.Run(20);
        Assert.Same(timer.Hei2State[2], g.Find("XiaoHuang").GetComponent<UnityEngine.UI.Image>().sprite);
        g.Ends(false, "超黑的文弱男（三人超黑失败时）");
    }

    [Fact]
    public void ZhongTakenStopsTheTeacher()
    {
        var g = new Game(6, "Zhong -ZhongNo -ZhongPanel s Teacher -TeacherAngry");
        g.Script<Zhong>("Zhong", "Action");
        g.Add<Prop>("Zhong").id = 20340;
        g.Add<TeacherMove>("Teacher");
        g.Play();
        // Taking the clock after 5 s and running another 12.1 s, 17.1 s in total, must still leave
        // the level unfailed.
        g.Run(5);
        g.Click("Zhong");
        g.Click("Zhong");
        g.Run(12.1f);
        // The clock item 20340 must be held once, not twice, after two clicks. s must have turned
        // more than 120 degrees: w = cos(angle / 2), so w < 0.5 means half the angle exceeds 60
        // degrees.
        Assert.True(ItemPack.Instance.HaveItemNum(20340) == 1 && g.On("ZhongNo") && !g.Failed && g.Find("s").transform.rotation.w < 0.5f);
    }

    [Fact]
    public void ZhongPanelRingsTheBell()
    {
        var g = new Game(10, "Zhong Lou -Lou/ZhongPanel ZhongPanel/h1 -ZhongPanel/h2 -ZhongPanel/h3 ZhongPanel/h4 -ZhongPanel/h5 -ZhongPanel/h6 ZhongPanel/ZhongArea DoorClose -DoorOpen Teacher WeakMen -TeacherBao -WeakMenBao");
        var zhong = g.Script<Zhong>("Zhong", "ShowZhongPanel");
        // ZhongArea's button is wired straight to ActionS10, while the click on Zhong runs
        // ShowZhongPanel.
        g.Button("ZhongArea", zhong.ActionS10);
        g.Play();
        g.Click("Zhong");
        // Showing the panel moves it under ui.showLittlePanelTrans, and CloseZhongPanel must move
        // it back under Lou, as the last assertion checks.
        Assert.True(g.On("ZhongPanel") && g.Find("ZhongPanel").transform.parent == g.ui.showLittlePanelTrans);
        g.Click("ZhongArea");
        g.Click("ZhongArea");
        g.Run(2.1f);
        // Two presses must leave h6 and h3 showing, open the door and swap the teacher for
        // TeacherBao, with the DaLing clip on bgm2.
        Assert.True(g.On("h6") && g.On("h3") && g.On("DoorOpen") && g.On("TeacherBao") && !g.On("Teacher"));
        Assert.Equal("DaLing", SoundManager.Instance.bgm2.clip.name);
        zhong.CloseZhongPanel();
        Assert.True(!g.On("ZhongPanel") && g.Find("ZhongPanel").transform.parent.name == "Lou");
    }

    [Theory]
    [InlineData(18, "Min -XiaoHuangXiWan MuscleMen -MuscleMenXiWan Cloth1", 15.1f, false, "（时间到）男主右侧面立正状&端着澡盆")]
    [InlineData(19, "Min Teacher -TeacherAngry Box BeiGood -Banana Zhentou", 22.1f, true, "豆腐块的被子")]
    [InlineData(21, "Min XiaoHuang -XiaoHuangHei", 20.1f, false, null)]
    public void ZhongClockRunsOut(int level, string objs, float seconds, bool won, string key)
    {
        var g = new Game(level, objs);
        g.Add<Zhong>("Min");
        g.Play();
        // The run is split into halves, for example 15.1 s becomes 7.55 + 7.55. Min must already
        // be turned more than 120 degrees (w below 0.5) at the midpoint, before the remaining half
        // ends the level.
        g.Run(seconds / 2);
        Assert.True(g.Find("Min").transform.rotation.w < 0.5f);
        g.Run(seconds / 2);
        g.Ends(won, key);
    }

    [Fact]
    public void ZhongPillowLeftTiltedFailsTheInspection()
    {
        var g = new Game(19, "Min Teacher -TeacherAngry Box BeiGood -Banana Zhentou ZhentouEnd -Phone");
        g.Add<Zhong>("Min");
        g.Script<Zhentou>("Zhentou", "Action");
        g.Play();
        // The same 22.1 s run that wins level 19 in ZhongClockRunsOut loses here once Zhentou has
        // been clicked once, so the pillow's state decides the inspection.
        g.Click("Zhentou");
        g.Run(22.1f);
        g.Ends(false);
    }

    [Fact]
    public void ZhongS22BlowsTheCloudAway()
    {
        var g = new Game(22, "Zhong S -S2 -S3 -S4 Clound CloundEnd1 CloundEnd2 CloundEnd3 CloundEnd4");
        g.Script<Zhong>("Zhong", "ActionS22");
        g.Play();
        // Four clicks 1.1 s apart: by the end Clound must be gone and Zhong must stop taking
        // raycasts, so further clicks do nothing.
        for (int i = 0; i < 4; i++)
        {
            g.Click("Zhong");
            g.Run(1.1f);
        }
        Assert.True(!g.On("Clound") && g.On("S") && !g.Find("Zhong").GetComponent<UnityEngine.UI.Image>().raycastTarget);
    }

    [Fact]
    public void ZhongS23ThirdShadeCompletes()
    {
        var g = new Game(23, "Zhong S -S2 -S3 -Think Teacher -TeacherRun TeacherEnd ThreePeople ThreePeopleEnd3 XiaoHuang");
        // normalPeople only needs three slots here. Null sprites are enough because no sprite is
        // asserted.
        g.Script<Zhong>("Zhong", "ActionS23").normalPeople = new Sprite[3];
        g.Play();
        // scene.num is set after Play, so Zhong's two clicks start from a count of 2 rather than
        // 0.
        g.scene.num = 2;
        g.Click("Zhong");
        g.Click("Zhong");
        g.Run(5.6f);
        g.Ends(true, "三人在阴影下正常肤色");
    }

    [Fact]
    public void XiaoHuangWhistleCallsEveryoneOffWithPeopleMove()
    {
        var g = new Game(1, "XiaoHuang -ShaoZi AllPeople AllPeople/WeakMenRun AllPeople/MuscelMenRun -AllPeople/WeakMen -AllPeople/MuscelMen RunStart RunEnd Far Teacher -TeacherRun -XiaoHuangRun2 XiaoHuangRun2End");
        g.Find("Far").transform.position = new Vector3(1000, 0);
        // RunEnd sits at x 500, halfway to Far at x 1000, which is the PeopleMove end over a 20 s
        // move.
        g.Find("RunEnd").transform.position = new Vector3(500, 0);
        g.Add<XiaoHuang>("XiaoHuang");
        var move = g.Add<PeopleMove>("AllPeople");
        move.end = g.Find("Far").transform;
        move.time = 20;
        g.Play();
        g.Drop(20302, "XiaoHuang");
        // The whistle drop starts the ShaoZi clip on bgm2, and that clip must stop again by the
        // time the group stops.
        Assert.Equal("ShaoZi", SoundManager.Instance.bgm2.clip.name);
        g.Run(4.1f);
        // After 4.1 s the group stands exactly at x 500, the RunEnd stop, with the standing forms
        // shown.
        Assert.Equal(500, g.Find("AllPeople").transform.position.x);
        Assert.True(g.On("WeakMen") && !g.On("WeakMenRun") && !SoundManager.Instance.bgm2.isPlaying);
        g.Run(5.5f);
        // The extra 5.5 s must restart the runners and start TeacherRun and XiaoHuangRun2.
        Assert.True(g.On("WeakMenRun") && g.On("TeacherRun") && g.On("XiaoHuangRun2"));
        g.Ends(true);
    }

    [Fact]
    public void XiaoHuangS7SunburnWithoutTheHat()
    {
        var g = new Game(1, "XiaoHuang -XiaoHuangNo -XiaoHuangHei -XiaoHuangHeiDown");
        g.Script<XiaoHuang>("XiaoHuang", "ActionS7");
        g.Script<XiaoHuang>("XiaoHuangHei", "ActionS7");
        g.Add<Prop>("XiaoHuang").id = 20310;
        g.Add<Prop>("XiaoHuangHei").id = 20311;
        g.Play();
        g.Click("XiaoHuang");
        // Each click takes that object's Prop item, 20310 and then 20311, as the hero goes from
        // normal to sunburnt to fallen.
        g.Run(1.1f);
        Assert.True(g.On("XiaoHuangHei") && !g.On("XiaoHuang") && ItemPack.Instance.IsContainsItem(20310));
        g.Click("XiaoHuangHei");
        g.Run(4.1f);
        Assert.True(g.On("XiaoHuangHeiDown") && ItemPack.Instance.IsContainsItem(20311));
        g.Ends(false, "被晒偏黑无帽倒地的男主");
    }

    [Fact]
    public void XiaoHuangS14ThirdClimbFallsWithoutTheNote()
    {
        var g = new Game(1, "XiaoHuang XiaoHuangEnd1 XiaoHuangEnd2 Rope4 -StoneLie -XiaoHuangHappy -XiaoHuangDiao");
        g.Script<XiaoHuang>("XiaoHuang", "ActionS14");
        g.Play();
        g.Click("XiaoHuang");
        g.Run(1.1f);
        // Two clicks with no time between them must not drop the hero. Only the click after
        // another 1.1 s, the third climb counted here, shows XiaoHuangDiao.
        g.Click("XiaoHuang");
        g.Click("XiaoHuang");
        Assert.False(g.On("XiaoHuangDiao"));
        g.Run(1.1f);
        g.Click("XiaoHuang");
        Assert.True(g.On("XiaoHuangDiao"));
        g.Ends(false, "男主掉空中被安全绳拉住悬在空中的状态（自己掉下来）");
    }

    [Fact]
    public void XiaoHuangS22WhistlesAndS24GivesThreeItems()
    {
        var g = new Game(1, "XiaoHuang Hero -ShaoZi MuscleMen -MuscleMenStand KouZhao San DuMian");
        g.Script<XiaoHuang>("XiaoHuang", "ActionS22");
        g.Script<XiaoHuang>("Hero", "ActionS24");
        g.Add<Prop>("KouZhao").id = 20368;
        g.Add<Prop>("San").id = 20369;
        g.Add<Prop>("DuMian").id = 20331;
        g.Play();
        g.Click("XiaoHuang");
        g.Run(0.6f);
        // After the whistle the XiaoHuang image stops taking raycasts, so ActionS22 cannot be
        // triggered twice.
        Assert.True(g.On("MuscleMenStand") && !g.On("MuscleMen") && !g.Find("XiaoHuang").GetComponent<UnityEngine.UI.Image>().raycastTarget);
        g.Click("Hero");
        g.Click("Hero");
        g.Click("Hero");
        // Three clicks on Hero must give all three Prop ids, one per click.
        Assert.True(new[] { 20368, 20369, 20331 }.All(ItemPack.Instance.IsContainsItem));
    }

    [Fact]
    public void MiAndQianMergeWithTheGun()
    {
        var g = new Game(1, "Mi WeakMenMi Money P1 P2");
        var mi = g.Script<MiANdQian>("Mi", "Mi");
        var qian = g.Script<MiANdQian>("Money", "Qian");
        g.Add<Prop>("Mi").id = 20322;
        g.Add<Prop>("Money").id = 20323;
        // Both components share the same P1 and P2 merge props.
        mi.mergeProp1 = qian.mergeProp1 = g.Add<Prop>("P1");
        mi.mergeProp2 = qian.mergeProp2 = g.Add<Prop>("P2");
        mi.mergeProp1.id = 20324;
        mi.mergeProp2.id = 20325;
        g.Play();
        g.Drop(20321, "Merge");
        // The 20321 item is put back into the pack after the drop, so it is held while Mi and
        // Money are clicked.
        ItemPack.Instance.PutIn(ItemManager.Instance.GetItem(20321));
        g.Click("Mi");
        Assert.True(ItemPack.Instance.IsContainsItem(20322) && !g.On("WeakMenMi"));
        g.Click("Money");
        Assert.True(ItemPack.Instance.IsContainsItem(20325) && !g.On("Money"));
        // Exactly one item may remain across all five ids: taking and merging must use up each
        // earlier one, leaving only 20325.
        Assert.Equal(1, new[] { 20321, 20322, 20323, 20324, 20325 }.Sum(ItemPack.Instance.HaveItemNum));
    }

    [Fact]
    public void ClickButtonRingsAndEveryoneRuns()
    {
        var g = new Game(1, "Button -ButtonNo Ling -LingRing MuscleMen WeakMen Teacher -TeacherRun TeacherRunEnd XiaoHuang -XiaoHuangRun XiaoHuangEnd");
        g.Script<ClickButton>("Button", "Action");
        g.Play();
        g.Click("Button");
        // The button's CanvasGroup stops blocking raycasts after one press, so it cannot be
        // pressed again.
        Assert.True(g.On("LingRing") && g.On("TeacherRun") && !g.Find("Button").GetComponent<CanvasGroup>().blocksRaycasts);
        g.Run(5.1f);
        g.Ends(true, "肌肉男&文弱男&老师向左侧跑，男主向右侧跑的截图，画面上方一个铃响");
    }

    [Fact]
    public void TeacherTurnTurnsTheTwoEveryTwoSeconds()
    {
        var g = new Game(1, "Teacher -Yin MuscleMen WeakMen");
        g.Add<TeacherTurn>("Teacher");
        g.Play();
        g.Run(2.1f);
        Assert.True(g.On("Yin"));
        // rotation.y near 1 (to three decimals) is a half turn about the vertical axis, since y =
        // sin(180 / 2) = 1. At 2.1 s WeakMen is facing away.
        Assert.Equal(1, g.Find("WeakMen").transform.rotation.y, 3);
        g.Run(0.5f);
        // Yin is shown for less than half a second. Two seconds later MuscleMen's y of 0 means he
        // has turned back.
        Assert.False(g.On("Yin"));
        g.Run(2);
        Assert.Equal(0, g.Find("MuscleMen").transform.rotation.y, 3);
    }
}
