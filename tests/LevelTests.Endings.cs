/*
 * Checks how levels end. The Endings theory hands one row per ending to Game.Ending. The facts
 * after it build scenes by hand where extra steps or mid-way assertions are needed: two partitions
 * clicked in turn, the arrow buttons of a TwoMove level, a prop clicked several times, and panels
 * that pause and resume play through ui.isGameStart, which must be false during an animation and
 * true again after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public partial class LevelTests
{
    /// <summary>
    /// Each row names the component type to attach, the scene object list, an action method name,
    /// an item id, the seconds to run, the win flag and the ending key, which is null in some rows.
    /// Most rows either name a method with id 0 or leave the method null with an item id. The Guan
    /// row has neither. The same type and method can win or lose depending on the scene: both
    /// ActionS13 rows differ only in their objects, Mid against Top.
    /// </summary>
    [Theory]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangTurn -XiaoHuangBian -Teacher -NPC", null, 20320, 3.1f, false, "色诱之术&旁边警察")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangTurn1 -XiaoHuangTurn2 -XiaoHuangTurn -XiaoHuangHuoPao2 -XiaoHuangHuoPao -XiaoHuangHuoPao3 -TeacherRun XiaoHuangHuoPaoEnd", null, 20319, 3.9f, true, "三个男主三个方向跑")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangBie -TeacherAngry2", null, 20326, 0.6f, false, null)]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangYou XiaoHuangYouEnd", null, 20329, 2.1f, true, "男主系着黑色游泳圈向右平移，背景有僵尸")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangJi XiaoHuangJiEnd", null, 20333, 3.1f, true, "男主吉利服状")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangRun XiaoHuangRunEnd1 XiaoHuangRunEnd2 -XiaoHuangSleep Teacher -TeacherAngry", null, 20342, 4.4f, false, "男主在杆上兔耳朵&蜷着睡觉状")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangRun2 XiaoHuangRun2End1 XiaoHuangRun2End2 XiaoHuangRun2End3 XiaoHuangRun2End4", null, 20343, 5.4f, true, "男主被豹子追着在杆上跑")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang XiaoHuangStand -XiaoHuangStandKua", "ActionS5", 0, 0, false, null)]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangStand XiaoHuangStandHave -XiaoHuangStandKuaHave Teacher TeacherEnd", "ActionS5", 0, 2.6f, true, "WC开门里面背面尿尿的NPC&下有戴腰带跨立的男主")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -PanHu1 M4A1 MoJing2 -ZiDan ZiDanMindPos ZiDanBaZiMidPos -Mid", "ActionS13", 0, 3.4f, true, "靶子正中心一个洞")]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -PanHu1 -M4A1 -MoJing2 -ZiDan ZiDanMindPos ZiDanBaZiTopPos -Top", "ActionS13", 0, 3.4f, false, null)]
    [InlineData(typeof(XiaoHuang), "XiaoHuang XiangHuangPa XiangHuangPaEnd -XiangHuangPaHave -XiangHuangPaRed", "ActionS15", 0, 3.1f, false, null)]
    [InlineData(typeof(XiaoHuang), "XiaoHuang -XiaoHuangBlance XiaoHuangDown", "ActionS16", 0, 2.6f, false, "男主_右侧面_举手平衡小心翼翼状在斜杆上")]
    [InlineData(typeof(Guan), "GuanMuArea GuanMu -XiangHuangPaHave -XiangHuangPaHave2 -XiangHuangDown", null, 0, 2.1f, false, null)]
    [InlineData(typeof(Quan), "Quan -Zhen -FF Teacher -Find", null, 20330, 1.6f, false, "FFF团成员在光阵里发现班主任")]
    [InlineData(typeof(RuanTi), "RuanTi XiaoHuang -XiangHuangRuanDou Teacher -TeacherAngry -XiaoHuangRight", "Action", 0, 1.1f, false, null)]
    [InlineData(typeof(RuanTi), "RuanTi -XiaoHuang XiaoHuangRight -XiangHuangRuan XiangHuangRuanEnd1 XiangHuangRuanEnd2 XiangHuangRuanEnd3 -XiaoHuang2", "Action", 0, 5.1f, true, "男主_右侧面_爬软梯状，在软梯上")]
    [InlineData(typeof(ShanHe), "ShanHe XiaoHuang -XiaoHuangShen2", null, 20324, 1.6f, false, "江河社稷图前男主正在缩小&手里有张钱")]
    [InlineData(typeof(ShanHe), "ShanHe XiaoHuang -XiaoHuangDiao -TeacherShen", null, 20325, 2.1f, true, "江河社稷图前班主任正在缩小")]
    [InlineData(typeof(ShanHe), "ShanHe XiaoHuang -XiaoHuangShen", "Action", 0, 1.6f, false, null)]
    [InlineData(typeof(XiShouTai), "XiShouTai MuscleMen MuscleMenDa -XiaoHuangXue", "Action", 0, 0, false, "洗手台前男主被肌肉男打")]
    [InlineData(typeof(YouQi), "YouQi Teacher -TeacherAngry -XiaoHuangDown", "Action", 0, 0, false, null)]
    [InlineData(typeof(Teacher), "Teacher XiaoHuang -XiaoHuangRun XiaoHuangRunEnd -TeacherRun", "ActionS2", 0, 2.6f, false, "男主被班主任追赶，画面上方有666横幅")]
    [InlineData(typeof(Teacher), "Teacher -TeacherDiao", "ActionS5", 0, 0, false, "老班掉裤子")]
    [InlineData(typeof(Teacher), "Teacher -TeacherTrun -TeacherXue XiaoHuang -XiaoHuangRun XiaoHuangRunEnd", null, 20308, 3.6f, true, "肌肉男打军拳将班主任打出鼻血到底")]
    [InlineData(typeof(Teacher), "Teacher -TeacherAngry", "ActionS10", 0, 0, false, "班主任正面发火状&嘴角还有一坨米")]
    [InlineData(typeof(Teacher), "Teacher -XiaoHuang XiaoHuang2 MuscleMen2 -XiaoHuangPuFu2 -MuscleMenPuFu2 QiZi QiZi2 -MuscleMenStand2 -XiaoHuangStand2", "ActionS17", 0, 6.1f, true, "男主站在旗子旁边")]
    [InlineData(typeof(Teacher), "Teacher XiaoHuang MuscleMen -XiaoHuangPuFu -MuscleMenPuFu QiZi2 XiaoHuangPuFuX -MuscleMenStand", "ActionS17", 0, 4.1f, false, "男主在草地上伏着被铁丝网压着状")]
    [InlineData(typeof(Teacher), "Teacher -XiaoHuang XiaoHuangRed -XiaoHuangWuRed -Teacher2 -XiaoHuangWuRedShen -TeacherAngry", "ActionS22", 0, 1.1f, false, "男主_右侧面_摊出红色的手&头有竖线，班主任在旁边生气")]
    [InlineData(typeof(Teacher), "Teacher -XiaoHuang -XiaoHuangRed XiaoHuangRed2 -XiaoHuangWuRed2 -Teacher2 Clound -Yu -XiaoHuangWu -TeacherAngry", "ActionS22", 0, 1.1f, false, "男主脸红捂肚子，下雨场景，班主任在旁边生气")]
    [InlineData(typeof(Teacher), "Teacher -XiaoHuang -XiaoHuangRed XiaoHuangRed2 -XiaoHuangWuRed2 XiaoHuangWuRed2End -Teacher2 -Clound", "ActionS22", 0, 3.1f, true, null)]
    [InlineData(typeof(Dragon), "Sky -DragonRed -Dragon2 -XiaoHuangDown2", null, 20312, 1.1f, false, "咆哮的红色眼睛的龙")]
    [InlineData(typeof(Dragon), "Sky -DragonBlack -Dragon3 Clound3 -Yu XiaoHuang -XiaoHuangRun XiaoHuangRunEnd", null, 20313, 4.6f, true, "腾云驾雾的龙")]
    [InlineData(typeof(Dragon), "Sky -YuanYang -Dragon DragonAndFeng -Yu -XiaoHuangRun XiaoHuangRunEnd", null, 20315, 3.1f, true, "龙凤一起")]
    [InlineData(typeof(NPC), "NPC -NpcDown -TeacherAndHuang TeacherAndHuangEnd", null, 20303, 0, false, "操场上NPC中暑晕倒状")]
    [InlineData(typeof(WeakMen), "Area -WeakMen WeakMenClam -WeakMenWalk TeacherAngry -Teacher XiaoHuang -XiaoHuangRun XiaoHuangRunEnd", "AcitonS4", 0, 2.1f, true, "正常走路状的文弱男&呼气擦汗的班主任")]
    [InlineData(typeof(WeakMen), "Area WeakMen TeacherAngry -TeacherAngry2", "AcitonS4", 0, 0, false, "同手同脚出汗的文弱男&生气的班主任")]
    [InlineData(typeof(WeakMen), "WeakMenBlack -WeakMenCry Desk1 Red2 -Black2 -Desk2 -XiaoHuangDown", "ActionS7", 0, 0, false, null)]
    [InlineData(typeof(WeakMen), "WeakMen -XiaoHuangDOwn -WeakMenCry", "ActionS9", 0, 0, false, null)]
    [InlineData(typeof(WeakMen), "WeakMen -WeakMenJi -TeacherAngry2", null, 20333, 0.6f, false, "文弱男吉利服状")]
    [InlineData(typeof(YuanYang), "YuanYang -Tu2 Teacher -Find -ShengLue XiaoHuang -XiaoHuangCry", "Action", 0, 2.1f, false, "老班抱着男主在鸳鸯图前哭")]
    [InlineData(typeof(MuscleMen), "MuscleMen -Phone2 -Phone2Down -MuscleMenDou Teacher -TeacherAngry XiaoHuang -XiaoHuangRun XiaoHuangRunEnd", null, 20304, 3.6f, true, "肌肉男咬牙正步&脚有手机，旁边班主任生气")]
    [InlineData(typeof(MuscleMen), "MuscleMen XiaoHuang -XiaoHuangTurn -XiaoHuangXue", "ActionS6", 0, 1.6f, false, "肌肉男打军拳将男主打出鼻血到底")]
    [InlineData(typeof(MuscleMen), "MuscleMen -XiaoHuangXue", "ActionS9", 0, 1.1f, false, "男主被肌肉男打倒地&旁边有文弱男立正")]
    [InlineData(typeof(MuscleMen), "MuscleMen -Zao2 Pen PenEnd", null, 20345, 1.6f, false, "肌肉男_正面_挡住重要部位&洗澡状&哼着曲，拿着肥皂")]
    [InlineData(typeof(DangBan), "DangBan -XiaoHuangXi1 -XiaoHuangXi2 -WeakMenNo -Water2 -Cloth2 XiaoHuang -XiaoHuangXiWan DangBan1 DangBan2", "Action2", 0, 3.1f, true, "男主_正面_穿军装&洗澡完毕状")]
    [InlineData(typeof(DangBan), "DangBan -XiaoHuangXi1 -XiaoHuangXi2 -MuscleMen -Water1 -Cloth1 XiaoHuang -XiaoHuangXiWan DangBan1 DangBan2", "Action1", 0, 3.1f, true, "男主_正面_穿军装&洗澡完毕状")]
    [InlineData(typeof(DangBan), "DangBan -XiaoHuangXi1 -XiaoHuangXi2 MuscleMen -DangBan1Open Cloth1 -MuscleMenAngry \u0005Pen \u0005PenEnd", "Action1", 0, 1.6f, false, "浴室里肌肉男切正面_一手拿军装挡重要部位一手怒指")]
    [InlineData(typeof(Door), "Door -DoorOpen -Teacher XiaoHuang -XiaoHuangDown", "Action", 0, 0, false, null)]
    public void Endings(System.Type script, string objs, string action, int id, float seconds, bool won, string key)
    {
        // Game.Ending receives every column unchanged, so adding an ending means adding a row
        // whose object names match what that component looks for.
        Game.Ending(script, objs, action, id, seconds, won, key);
    }

    [Fact]
    public void DangBanAngryManLocksTheOtherPartition()
    {
        // Both partitions share one scene with the angry MuscleMen present. Opening partition 1
        // must then stop partition 2 from washing the hero.
        var g = new Game(1, "DangBan1 DangBan2 -XiaoHuangXi1 -XiaoHuangXi2 MuscleMen -DangBan1Open Cloth1 -MuscleMenAngry \u0005Pen \u0005PenEnd -WeakMenNo -Water2 -Cloth2 XiaoHuang -XiaoHuangXiWan");
        g.Script<DangBan>("DangBan1", "Action1");
        g.Script<DangBan>("DangBan2", "Action2");
        g.Play();
        g.Click("DangBan1");
        g.Click("DangBan2");
        g.Run(3.1f);
        // After 3.1 s neither the second wash form nor the washed hero may appear.
        Assert.False(g.On("XiaoHuangXi2") || g.On("XiaoHuangXiWan"));
        g.Ends(false, "浴室里肌肉男切正面_一手拿军装挡重要部位一手怒指");
    }

    [Fact]
    public void WindBlowsWithTheRightArrowUntilTheMagic()
    {
        // LevelType.TwoMove is what gives the scene its RightBtn and LeftBtn arrows.
        var g = new Game(1, "Wind -MagicBang2", LevelType.TwoMove);
        g.Add<Wind>("Wind");
        g.Add<Prop>("Wind").id = 20347;
        g.Play();
        g.Click("RightBtn");
        // Moving right starts the Feng clip on bgm2. After dropping 20316, 0.8 s later, the wind's
        // item 20347 must be in the pack and the sound stopped.
        Assert.True(SoundManager.Instance.bgm2.isPlaying && SoundManager.Instance.bgm2.clip.name == "Feng");
        g.Drop(20316, "Wind");
        g.Run(0.8f);
        Assert.True(ItemPack.Instance.IsContainsItem(20347) && !SoundManager.Instance.bgm2.isPlaying && !g.On("MagicBang2"));
    }

    [Fact]
    public void MuscleMenCricketDistractsTheTeacher()
    {
        var g = new Game(1, "MuscleMen -QuQu2 -MuscleMenFind -Find Teacher -TeacherTurn");
        g.Add<MuscleMen>("MuscleMen");
        g.Play();
        g.Drop(20317, "MuscleMen");
        g.Run(0.6f);
        // The cricket drop turns the teacher and ends with play resumed, ui.isGameStart true,
        // without MuscleMenFind showing.
        Assert.True(g.On("QuQu2") && g.On("TeacherTurn") && !g.On("Teacher") && !g.On("MuscleMenFind") && g.ui.isGameStart);
    }

    [Fact]
    public void BiTongThreePensMakeOne()
    {
        var g = new Game(1, "BiTong B1 B2 B3 B4 Bi1");
        var bi = g.Script<BiTong>("BiTong", "Action");
        // The four pen objects are handed to BiTong in click order. Four clicks must take B3 and
        // B4 away, leave one 20348, add 20346 and hide BiTong.
        bi.gameObjects = new[] { g.Find("B1"), g.Find("B2"), g.Find("B3"), g.Find("B4") };
        g.Add<Prop>("BiTong").id = 20348;
        g.Add<Prop>("Bi1").id = 20346;
        g.Play();
        for (int i = 0; i < 4; i++)
        {
            g.Click("BiTong");
        }
        Assert.True(ItemPack.Instance.IsContainsItem(20346) && ItemPack.Instance.HaveItemNum(20348) == 1);
        Assert.True(!g.On("B3") && !g.On("B4") && !g.On("BiTong"));
    }

    [Fact]
    public void BuyBringsTheParcelAndTheWine()
    {
        var g = new Game(1, "Buy BuyPanel ErWeiMaArea -KuaiDi KuaiDiEnd -KuaiDiTurn KuaiDiTurnEnd -Box2 Jiu");
        var buy = g.Script<Buy>("Buy", "OnBuyBtn");
        g.Add<Prop>("Jiu").id = 20353;
        g.Play();
        g.Click("Buy");
        // The buy click pauses the game and fades BuyPanel to alpha 0 while the parcel plays. 4.1
        // s later Box2 is shown and play resumes.
        Assert.True(g.On("KuaiDi") && !g.ui.isGameStart && g.Find("BuyPanel").GetComponent<CanvasGroup>().alpha == 0);
        g.Run(4.1f);
        Assert.True(g.On("Box2") && !g.On("KuaiDiTurn") && g.ui.isGameStart);
        // OnBuyBtn2 is called directly rather than through a click, and must hand over the wine
        // item 20353 and close the panel.
        buy.OnBuyBtn2();
        Assert.True(ItemPack.Instance.IsContainsItem(20353) && !g.On("BuyPanel"));
    }

    [Fact]
    public void DeskIncenseOnTheAltarFails()
    {
        var g = new Game(1, "Desk -JiSi Xiao XiaoHuang -Xiang -XiaoHuangGui Door -DoorOpen -Teacher");
        g.Add<Desk>("Desk");
        g.Play();
        g.Drop(20352, "Desk");
        // The order matters in this scene: 20352 first, then 20349. The second item must leave the
        // pack as the incense and the teacher appear.
        g.Drop(20349, "Desk");
        g.Run(0.6f);
        Assert.True(g.On("Xiang") && g.On("Teacher") && !ItemPack.Instance.IsContainsItem(20349));
        g.Ends(false, "宿舍里男主拜“萧”");
    }

    [Fact]
    public void FanHanShuSwapsThePair()
    {
        var g = new Game(1, "FanHan -FanHanShu MuscleMen XiaoHuang -MuscleMen2 -XiaoHuang2");
        g.Add<FanHanShu>("FanHan");
        g.Play();
        g.Drop(20344, "FanHan");
        // The swap pauses play until the 1.1 s animation has passed, after which both people are
        // replaced by their second forms.
        Assert.True(g.On("FanHanShu") && !g.ui.isGameStart);
        g.Run(1.1f);
        Assert.True(g.On("MuscleMen2") && g.On("XiaoHuang2") && !g.On("MuscleMen") && g.ui.isGameStart);
    }
}
