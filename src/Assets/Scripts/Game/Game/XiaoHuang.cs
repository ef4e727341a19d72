/*
 * Drives one clickable character prop through many scripted scenes, each ending in GameOver or
 * GameCompelete or handing control back to the player. PlayAction passes numeric ids with
 * callbacks to the base ConstainId helpers, which lead to the private Show methods. The public
 * ActionS methods each return at once if UIGameManager.isGameStart is false. Most sequences clear
 * isGameStart before animating, so later calls are ignored, and only some set it back when they
 * finish. Steps chain through DOTween OnComplete callbacks and the Delety coroutine. Branches are
 * chosen by which named scene objects are active, so object state set in one step decides the
 * outcome of a later one.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


public class XiaoHuang : BaseProp
{
    public override void PlayAction()
    {
        // Base behaviour runs before any of the id callbacks below are handed over.
        base.PlayAction();

        // Swapping M4A1No for M4A1 matters later, because ActionS13 picks its shot outcome partly
        // by whether M4A1 is active.
        ConstainIdOnce(20335, () =>
        {
            OpenObj("M4A1");
            CloseObj("M4A1No");
        });

        ConstainIdOver(20302, ShowShao);
        ConstainIdOver(20320, ShowQin);
        ConstainIdOver(20319, ShowThreePeople);
        ConstainIdOver(20326, ShowJianDao);
        ConstainIdOver(20329, ShowYou);
        ConstainIdOver(20333, ShowJi);
        // Hand2 and MoJing2 are read by ActionS13. It opens Hand3 or MoJing3 for whichever of them
        // is active, and it needs MoJing2 together with M4A1 for the centre hit.
        ConstainIdOnce(20336, () =>
        {
            OpenObj("Hand2");
        });
        ConstainIdOnce(20337, () =>
        {
            OpenObj("MoJing2");
        });
        ConstainIdOver(20342, ShowTu);
        ConstainIdOver(20343, ShowJiZhi);
        ConstainIdRepeat(20369, ShowSan);
        ConstainIdOnce(20368, () =>
        {
            OpenObj("Kou");
        });
        // The callback does nothing unless XiaoHuangRun is active, which ShowTu turns on for the
        // length of its run; ShowSan checks the same object.
        ConstainIdRepeat(20331, () =>
        {
            if(GetObj("XiaoHuangRun").activeSelf)
            {
                TakeAway();
                OpenObj("Du3");
            }
        });
    }

    /// <summary>
    /// Each stage starts in the previous tween's OnComplete, so the scene takes 2+2+0.5+0.5+0.5+2+2
    /// = 9.5 seconds before GameCompelete. The 2-second return run of AllPeople plays alongside the
    /// teacher stage and is not waited on.
    /// </summary>
    private void ShowShao()
    {
        OpenObj("ShaoZi");
        // Sound calls are skipped when no SoundManager instance exists, so the visual sequence
        // still plays without audio.
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayBgm2(SoundType.ShaoZi, true);
        }
        // This tween targets scale 1. If the object is already at scale 1 it changes nothing
        // visible and only delays the OnComplete by 2 seconds.
        transform.DOScale(1,2f).OnComplete(()=>
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                // Pausing bgm2 ends the whistle started with PlayBgm2 above.
                Singleton<SoundManager>.Instance.bgm2.Pause();
            }
            CloseObj("ShaoZi");
            GetObj("AllPeople").GetComponent<PeopleMove>().Stop();
            // The group is placed at RunStart before the 2-second run, so the run always begins
            // from the same point whatever PeopleMove had done before it was stopped.
            GetObj("AllPeople").transform.position = GetObj("RunStart").transform.position;
            GetObj("AllPeople").transform.DOMoveX(GetObj("RunEnd").transform.position.x, 2f).OnComplete(() =>
            {
                CloseObj("WeakMenRun");
                CloseObj("MuscelMenRun");
                // On arrival the running sprites are swapped for standing ones.
                OpenObj("WeakMen");
                OpenObj("MuscelMen");
                // This is the same DOScale timing pattern as above, here giving a half-second
                // pause.
                transform.DOScale(1, 0.5f).OnComplete(() =>
                {
                    // A 180-degree Y rotation mirrors the figures so they face back the way they
                    // came.
                    GetObj("WeakMen").transform.rotation = Quaternion.Euler(0, 180, 0);
                    GetObj("MuscelMen").transform.rotation = Quaternion.Euler(0, 180, 0);
                    transform.DOScale(1, 0.5f).OnComplete(() =>
                    {
                        CloseObj("WeakMen");
                        CloseObj("MuscelMen");
                        // The running sprites get the same mirrored rotation before being shown
                        // again for the return run.
                        GetObj("WeakMenRun").transform.rotation = Quaternion.Euler(0, 180, 0);
                        GetObj("MuscelMenRun").transform.rotation = Quaternion.Euler(0, 180, 0);
                        OpenObj("MuscelMenRun");
                        OpenObj("WeakMenRun");
                        // This return tween has no OnComplete, so the next stage is timed by the
                        // half-second DOScale below, not by the group's arrival.
                        GetObj("AllPeople").transform.DOMoveX(GetObj("RunStart").transform.position.x, 2f);
                        transform.DOScale(1, 0.5f).OnComplete(() =>
                        {
                            CloseObj("Teacher");
                            OpenObj("TeacherRun");
                            GetObj("TeacherRun").transform.DOMoveX(GetObj("RunStart").transform.position.x, 2f).OnComplete(() =>
                            {
                                // Hiding this Image leaves XiaoHuangRun2 as the only visible form
                                // of the character for the final 2-second run.
                                GetComponent<Image>().enabled = false;
                                OpenObj("XiaoHuangRun2");
                                GetObj("XiaoHuangRun2").transform.DOMoveX(GetObj("XiaoHuangRun2End").transform.position.x, 2f).OnComplete(() =>
                                {
                                    GameCompelete();
                                });
                            });
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// The outcome depends on which standing form is active, and XiaoHuangStand is checked first.
    /// If neither form is active nothing happens and isGameStart stays true.
    /// </summary>
    public void ActionS5()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if(GetObj("XiaoHuangStand").activeSelf)
        {
            // Clearing isGameStart blocks every guarded Action method while the ending plays.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoHuangStandKua");
            GameOver();
            return;
        }
        if(GetObj("XiaoHuangStandHave").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoHuangStandKuaHave");
            transform.DOScale(1, 0.5f).OnComplete(() =>
            {
                // Rotation (0,0,0) resets the teacher's facing before the 2-second walk to
                // TeacherEnd's x.
                GetObj("Teacher").transform.rotation = Quaternion.Euler(0, 0, 0);
                GetObj("Teacher").transform.DOMoveX(GetObj("TeacherEnd").transform.position.x, 2f).OnComplete(() =>
                {
                    CloseObj("Teacher");
                    GameCompelete("WC开门里面背面尿尿的NPC&下有戴腰带跨立的男主");

                });
            });
        }
    }

    /// <summary>
    /// Behaviour depends on the exact name of the object this script sits on. The name does not
    /// change during the call, so at most one branch runs.
    /// </summary>
    public void ActionS7()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (gameObject.name.Equals("XiaoHuang"))
        {
            GetComponent<Image>().enabled = false;
            // The Prop component on this same object is put into ItemPack before the visuals
            // change.
            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
            CloseImageRaycast(gameObject);
            OpenObj("XiaoHuangNo");
            // After the delay the Image is re-enabled and XiaoHuang is swapped for XiaoHuangHei,
            // so a later call on the object named XiaoHuangHei takes the second branch.
            StartCoroutine(Delety(1, () =>
            {
                CloseObj("XiaoHuangNo");
                GetComponent<Image>().enabled = true;
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangHei");
            }));
        }

        if (gameObject.name.Equals("XiaoHuangHei"))
        { 
            GetComponent<Image>().enabled = false;
            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
            OpenObj("XiaoHuangNo");
            // XiaoHuangNo gets its raycast opened here. The callback below ends the game only if
            // XiaoHuangNo is still active after the delay of 3, so closing it during the wait
            // cancels the fall.
            OpenImageRaycast(GetObj("XiaoHuangNo"));
            StartCoroutine(Delety(3, () =>
            {
                if (GetObj("XiaoHuangNo").activeSelf)
                {
                    CloseObj("XiaoHuangNo");
                    OpenObj("XiaoHuangHeiDown");
                    // isGameStart is cleared only once the fall goes ahead, not at the start of
                    // this branch.
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    // XiaoHuangHeiDown is rotated to zero over 1 second before GameOver is called.
                    GetObj("XiaoHuangHeiDown").transform.DORotate(new Vector3(0, 0, 0),1).OnComplete(() =>
                    {
                        GameOver("被晒偏黑无帽倒地的男主");
                    });
                }
            }));
        }

    }

    /// <summary>
    /// Unlike several other Show methods, this one clears isGameStart at once. Guarded actions
    /// therefore stay blocked through the whole 1 + 0.5 + 1 + 0.5 sequence before GameOver.
    /// </summary>
    private void ShowQin()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.SeYou);
        }
        OpenObj("XiaoHuangTurn");
        StartCoroutine(Delety(1, () =>
        {
            CloseObj("XiaoHuangTurn");
            OpenObj("XiaoHuangBian");
            StartCoroutine(Delety(0.5f, () =>
            {
                OpenObj("Teacher");
                // The teacher turns to 90 degrees about Z over 1 second, and NPC appears after a
                // further 0.5 delay.
                GetObj("Teacher").transform.DORotate(new Vector3(0, 0, 90), 1).OnComplete(() =>
                {
                    StartCoroutine(Delety(0.5f, () =>
                    {
                        OpenObj("NPC");
                        GameOver("色诱之术&旁边警察");
                    }));
                });
            }));
        }));
    }

    /// <summary>
    /// isGameStart is left untouched here, unlike in ShowQin.
    /// </summary>
    private void ShowThreePeople()
    {
        GetComponent<Image>().enabled = false;
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.YingFenShen);
        }
        OpenObj("XiaoHuangTurn1");
        OpenObj("XiaoHuangTurn2");
        OpenObj("XiaoHuangTurn");
        // The two clone moves run one after the other: Turn1 reaches HuoPao2's spot in 1 second,
        // then Turn2 reaches HuoPao's spot in 0.6 seconds.
        GetObj("XiaoHuangTurn1").transform.DOMove(GetObj("XiaoHuangHuoPao2").transform.position, 1f).OnComplete(() =>
        {
            GetObj("XiaoHuangTurn2").transform.DOMove(GetObj("XiaoHuangHuoPao").transform.position, 0.6f).OnComplete(() =>
            {
                CloseObj("XiaoHuangTurn1");
                CloseObj("XiaoHuangTurn2");
                CloseObj("XiaoHuangTurn");
                OpenObj("XiaoHuangHuoPao");
                OpenObj("XiaoHuangHuoPao2");
                OpenObj("XiaoHuangHuoPao3");
                OpenObj("TeacherRun");
                // All three runners and the teacher tween linearly to the same end x with
                // different durations, so they arrive at 2, 1.5 and 2.2 seconds, and the teacher
                // at 3.
                GetObj("XiaoHuangHuoPao").transform.DOMoveX(GetObj("XiaoHuangHuoPaoEnd").transform.position.x,2f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    CloseObj("XiaoHuangHuoPao");
                });
                GetObj("XiaoHuangHuoPao2").transform.DOMoveX(GetObj("XiaoHuangHuoPaoEnd").transform.position.x, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    CloseObj("XiaoHuangHuoPao2");
                });
                GetObj("XiaoHuangHuoPao3").transform.DOMoveX(GetObj("XiaoHuangHuoPaoEnd").transform.position.x, 2.2f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    CloseObj("XiaoHuangHuoPao3");
                    // Completion hangs on the 2.2-second runner, the last of the three to arrive.
                    // The teacher's 3-second tween is still running when GameCompelete is called.
                    GameCompelete("三个男主三个方向跑");
                });
                GetObj("TeacherRun").transform.DOMoveX(GetObj("XiaoHuangHuoPaoEnd").transform.position.x, 3f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    CloseObj("TeacherRun");
                });
            });
        });
    }

    private void ShowJianDao()
    {
        // The Image disabled here is the one on the object found as XiaoHuang, which need not be
        // this object's own.
        GetObj("XiaoHuang").GetComponent<Image>().enabled = false;
        OpenObj("XiaoHuangBie");
        StartCoroutine(Delety(0.5f, () =>
        {
            OpenObj("TeacherAngry2");
            GameOver();
        }));
    }


    private void ShowYou()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoHuangYou");
        GetObj("XiaoHuangYou").transform.DOMove(GetObj("XiaoHuangYouEnd").transform.position, 2).OnComplete(() =>
        {
            CloseObj("XiaoHuangYou");
            GameCompelete("男主系着黑色游泳圈向右平移，背景有僵尸");
        });
    }

    private void ShowJi()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoHuangJi");
        GetObj("XiaoHuangJi").transform.DOMove(GetObj("XiaoHuangJiEnd").transform.position, 3).OnComplete(() =>
        {
            CloseObj("XiaoHuangJi");
            GameCompelete("男主吉利服状");
        });
    }

    /// <summary>
    /// Shooting scene. isGameStart is cleared at once and no branch sets it back. The checks after
    /// PanHu1 cover every combination of M4A1 and MoJing2, so exactly one branch runs, and each
    /// ends in GameOver or GameCompelete.
    /// </summary>
    public void ActionS13()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.Qiang);
        }
        // PanHu1 is checked before any weapon state, so while it is active the M4A1 and MoJing2
        // objects do not decide the outcome.
        if (GetObj("PanHu1").activeSelf)
        {
            OpenObj("ZiDan");
            // The bullet flies to the mid position and the background shifts with
            // ChangeBgPosition(1). It then goes on to ZiDanPos, turns and comes back, and
            // ChangeBgPosition(0) restores the view before the last leg to ZiDanStartPos.
            GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanMindPos").transform.localPosition, 2).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
                StartCoroutine(Delety(0.3f, () =>
                {
                    CloseObj("PanHu1");
                    OpenObj("PanHu3");
                    GetObj("PanHu3").GetComponent<Animator>().enabled = true;

                    GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanPos").transform.localPosition, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        // A 180-degree Y rotation flips the bullet for its return flight.
                        GetObj("ZiDan").transform.rotation = Quaternion.Euler(0, 180, 0);
                        GetObj("ZiDan").transform.DOMove(GetObj("ZiDanMindPos").transform.position, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            Singleton<UIGameManager>.Instance.ChangeBgPosition(0);
                            StartCoroutine(Delety(0.3f, () =>
                            {
                                GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanStartPos").transform.localPosition, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                                {
                                    CloseObj("ZiDan");
                                    // Whichever of Hand2 or MoJing2 PlayAction opened gets its
                                    // numbered counterpart shown beside the downed character.
                                    if (GetObj("Hand2").activeSelf)
                                    {
                                        OpenObj("Hand3");
                                    }
                                    if (GetObj("MoJing2").activeSelf)
                                    {
                                        OpenObj("MoJing3");
                                    }
                                    // Deactivating this object hides the normal figure, and
                                    // XiaoHuangYun takes its place.
                                    gameObject.SetActive(false);
                                    OpenObj("XiaoHuangYun");
                                    GameOver("男主M416旁趴地晕状");
                                });
                            }));
                        });
                    });
                }));
            });

        }
        else if (GetObj("MoJing2").activeSelf && GetObj("M4A1").activeSelf)
        {
            // This branch is reached only with PanHu1 inactive and needs both MoJing2 and M4A1. It
            // is the only shooting outcome that calls GameCompelete.
            OpenObj("ZiDan");
            GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanMindPos").transform.localPosition, 1.5f).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
                StartCoroutine(Delety(0.3f, () =>
                {
                    GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanBaZiMidPos").transform.localPosition, 1.5f).OnComplete(() =>
                    {
                        CloseObj("ZiDan");
                        OpenObj("Mid");
                        GameCompelete("靶子正中心一个洞");
                    });
                }));
            });
        }
        else if (!GetObj("M4A1").activeSelf)
        {
            // Any case without M4A1 lands the bullet at the top target position, whatever the
            // state of MoJing2.
            OpenObj("ZiDan");
            GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanMindPos").transform.localPosition, 1.5f).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
                StartCoroutine(Delety(0.3f, () =>
                {
                    GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanBaZiTopPos").transform.localPosition, 1.5f).OnComplete(() =>
                    {
                        CloseObj("ZiDan");
                        OpenObj("Top");
                        GameOver();
                    });
                }));
            });
        }
        else if (GetObj("M4A1").activeSelf && !GetObj("MoJing2").activeSelf)
        {
            // This branch takes the remaining case, M4A1 without MoJing2, which lands low.
            OpenObj("ZiDan");
            GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanMindPos").transform.localPosition, 1.5f).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
                StartCoroutine(Delety(0.3f, () =>
                {
                    GetObj("ZiDan").transform.DOLocalMove(GetObj("ZiDanBaZiDownPos").transform.localPosition, 1.5f).OnComplete(() =>
                    {
                        CloseObj("ZiDan");
                        OpenObj("DOwn");
                        GameOver();
                    });
                }));
            });
        }
    }

    /// <summary>
    /// Climbing scene counted by the shared scene.num, which is incremented before the checks. A
    /// first call sees 1 and climbs to End1, a second sees 2 and climbs to End2 and then branches,
    /// and a third sees 3 and ends. A call past 3 leaves isGameStart false with nothing played.
    /// </summary>
    public void ActionS14()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<UIGameManager>.Instance.scene.num = Singleton<UIGameManager>.Instance.scene.num + 1;

        if (Singleton<UIGameManager>.Instance.scene.num == 1)
        {
            // isGameStart is set back only when the 1-second climb finishes, so clicks during the
            // move are ignored.
            transform.DOMove(GetObj("XiaoHuangEnd1").transform.position, 1).SetEase(Ease.Linear).OnComplete(() => 
            {
                Singleton<UIGameManager>.Instance.isGameStart = true;
            });
            // Rope4's height tweens to 269.6 with the first climb and to 150.7 with the second.
            // DOSizeDelta takes a Vector2, so the Vector3's zero z is dropped.
            GetObj("Rope4").GetComponent<RectTransform>().DOSizeDelta(new Vector3(38.0f, 269.6f), 1).SetEase(Ease.Linear);
        }
        if (Singleton<UIGameManager>.Instance.scene.num == 2)
        {
            transform.DOMove(GetObj("XiaoHuangEnd2").transform.position, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                // Branches are checked only on arrival at End2, in this order: StoneLie active
                // ends the game; otherwise XiaoHuangHappy leads to a YangTuo scene that depends on
                // LuoBu2; otherwise control returns to the player.
                if (GetObj("StoneLie").activeSelf)
                {
                    GetComponent<Image>().enabled = false;
                    OpenObj("XiaoHuangXia");
                    CloseObj("Teacher");
                    OpenObj("TeacherTurn");
                    GameOver();
                    
                }
                else if(GetObj("XiaoHuangHappy").activeSelf && GetObj("LuoBu2").activeSelf)
                {
                    // With LuoBu2 present, YangTuo walks to YangTuoChi, LuoBu2 is removed and play
                    // resumes.
                    OpenObj("YangTuo");
                    GetObj("YangTuo").transform.DOMove(GetObj("YangTuoChi").transform.position, 2).OnComplete(() =>
                    {
                        CloseObj("LuoBu2");
                        CloseObj("YangTuo");
                        OpenObj("YangTuoChi");
                        Singleton<UIGameManager>.Instance.isGameStart = true;
                    });
                }
                else if (GetObj("XiaoHuangHappy").activeSelf && !GetObj("LuoBu2").activeSelf)
                {
                    OpenObj("YangTuo");
                    GetObj("YangTuo").transform.DOMove(GetObj("YangTuoDiao").transform.position, 2).OnComplete(() =>
                    {
                        CloseObj("YangTuo");
                        OpenObj("YangTuoDiao");
                        // Without LuoBu2, Rope3 is replaced by Rope5 and Rope6 slides to Rope6End
                        // before the losing ending.
                        CloseObj("Rope3");
                        OpenObj("Rope5");
                        GetObj("Rope6").transform.DOMove(GetObj("Rope6End").transform.position, 1).OnComplete(() =>
                        {
                            CloseObj("Rope6");
                            GetObj("XiaoHuangHappy").GetComponent<Image>().enabled = false;
                            CloseObj("Teacher");
                            OpenObj("TeacherTurn");
                            OpenObj("XiaoHuangDiao");
                            GameOver("羊驼叼绳子");
                        });
                    });
                }
                else
                {
                    Singleton<UIGameManager>.Instance.isGameStart = true;
                }
            });
            GetObj("Rope4").GetComponent<RectTransform>().DOSizeDelta(new Vector3(38.0f, 150.7f), 1).SetEase(Ease.Linear);
        }
        if (Singleton<UIGameManager>.Instance.scene.num == 3)
        {
            // The third step always finishes the climb: XiaoHuang active gives GameOver and
            // XiaoHuangHappy active gives GameCompelete. Neither check sets isGameStart back.
            if (GetObj("XiaoHuang").activeSelf)
            {
                GetComponent<Image>().enabled = false;
                OpenObj("XiaoHuangDiao");
                GameOver("男主掉空中被安全绳拉住悬在空中的状态（自己掉下来）");
            }
            if (GetObj("XiaoHuangHappy").activeSelf)
            {
                GetComponent<Image>().enabled = false;
                CloseObj("Rope3");
                OpenObj("XiaoHuangJia");
                GameCompelete("男主_正面_一手拿着纸条开心状&腰上还系着安全带，攀岩成功");
            }
        }
    }

    public void ActionS15()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // The two checks are independent, and each clears isGameStart before its tween.
        if (GetObj("XiangHuangPa").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            // The start position is captured before the outward tween, so the 1-second return ends
            // exactly where the move began.
            Vector3 startPos = GetObj("XiangHuangPa").transform.position;
            GetObj("XiangHuangPa").transform.DOMove(GetObj("XiangHuangPaEnd").transform.position, 2f).SetEase(Ease.Linear).OnComplete(() => 
            {
                GetObj("XiangHuangPa").transform.DOMove(startPos, 1f).SetEase(Ease.Linear).OnComplete(() => 
                {
                    GetComponent<Image>().enabled = false;
                    OpenObj("XiangHuangPaRed");
                    GameOver();
                });
            });
        }
        if (GetObj("XiangHuangPaHave").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetObj("XiangHuangPaHave").transform.DOMove(GetObj("XiangHuangPaHaveEnd").transform.position, 2f).OnComplete(()=> 
            {
                Singleton<UIGameManager>.Instance.isGameStart = true;
                // Both Guan components are enabled only once XiangHuangPaHave has arrived, at the
                // same moment isGameStart is restored.
                GetObj("GuanMuArea").GetComponent<Guan>().enabled = true;
                GetObj("GuanTie").GetComponent<Guan>().enabled = true;
                CloseImageRaycast(gameObject);
            });
        }
    }

    public void ActionS16()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("XiaoHuang").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoHuangBlance");
            // The shake lasts 1 second with strength only on Z (10), vibrato 5, randomness 90, no
            // snapping and fade-out on.
            GetObj("XiaoHuangBlance").transform.DOShakePosition(1,new Vector3(0,0,10),5,90,false,true).OnComplete(()=> 
            {
                // Only Y is tweened, so the figure drops straight down to XiaoHuangDown's height.
                GetObj("XiaoHuangBlance").transform.DOMoveY(GetObj("XiaoHuangDown").transform.position.y, 1.5f).OnComplete(() =>
                {
                    CloseObj("XiaoHuangBlance");
                    OpenObj("XiaoHuangDown");
                    GameOver("男主_右侧面_举手平衡小心翼翼状在斜杆上");
                });
            });
        }
    }

    /// <summary>
    /// XiaoHuangRun is active for the two 2-second legs, with a background shift between them, and
    /// is closed at the end. That run is the window in which the 20331 and 20369 callbacks can act.
    /// </summary>
    private void ShowTu()
    {
        GetComponent<Image>().enabled = false;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("XiaoHuangRun");
        GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd1").transform.position.x, 2f).OnComplete(() =>
        {
            Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
            StartCoroutine(Delety(0.3f, () =>
            {
                GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd2").transform.position.x, 2f).OnComplete(() =>
                {
                    CloseObj("XiaoHuangRun");
                    OpenObj("XiaoHuangSleep");
                    CloseObj("Teacher");
                    OpenObj("TeacherAngry");
                    GameOver("男主在杆上兔耳朵&蜷着睡觉状");
                });
            }));
        });
    }

    /// <summary>
    /// The run uses local positions. DOLocalJump makes one jump of power 10 over 1 second, and
    /// isGameStart is left untouched.
    /// </summary>
    private void ShowJiZhi()
    {
        transform.GetComponent<Image>().enabled = false;
        OpenObj("XiaoHuangRun2");
        GetObj("XiaoHuangRun2").transform.DOLocalMoveX(GetObj("XiaoHuangRun2End1").transform.localPosition.x, 1.5f).OnComplete(() =>
        {
            Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
            StartCoroutine(Delety(0.3f, () =>
            {
                GetObj("XiaoHuangRun2").transform.DOLocalMoveX(GetObj("XiaoHuangRun2End2").transform.localPosition.x, 1.5f).OnComplete(() =>
                {
                    GetObj("XiaoHuangRun2").transform.DOLocalJump(GetObj("XiaoHuangRun2End3").transform.localPosition,10, 1,1).OnComplete(() =>
                    {
                        GetObj("XiaoHuangRun2").transform.DOLocalMoveX(GetObj("XiaoHuangRun2End4").transform.localPosition.x, 1.0f).OnComplete(() =>
                        {
                            GameCompelete("男主被豹子追着在杆上跑");
                        });
                    });
                   
                });
            }));
        });
    }

    /// <summary>
    /// Input is blocked for the Delety(0.5) wait. After it, MuscleMen is swapped for
    /// MuscleMenStand, isGameStart is restored and CloseImageRaycast is called on this object.
    /// </summary>
    public void ActionS22()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        OpenObj("ShaoZi");
        Singleton<UIGameManager>.Instance.isGameStart = false;
        StartCoroutine(Delety(0.5f,()=> 
        {
            CloseObj("ShaoZi");
            CloseObj("MuscleMen");
            OpenObj("MuscleMenStand");
            Singleton<UIGameManager>.Instance.isGameStart = true;
            CloseImageRaycast(gameObject);
        }));
    }

    /// <summary>
    /// scene.num grows on every call: the first call puts KouZhao into ItemPack, the second San and
    /// the third DuMian. From the fourth call on nothing is added, and isGameStart is never cleared
    /// here.
    /// </summary>
    public void ActionS24()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.scene.num = Singleton<UIGameManager>.Instance.scene.num + 1;
        if (Singleton<UIGameManager>.Instance.scene.num == 1)
        {
            Singleton<ItemPack>.Instance.PutIn(GetObj("KouZhao").GetComponent<Prop>());
        }
        if(Singleton<UIGameManager>.Instance.scene.num == 2)
        {
            Singleton<ItemPack>.Instance.PutIn(GetObj("San").GetComponent<Prop>());
        }
        if (Singleton<UIGameManager>.Instance.scene.num == 3)
        {
            Singleton<ItemPack>.Instance.PutIn(GetObj("DuMian").GetComponent<Prop>());
        }
    }

    /// <summary>
    /// This method acts only while XiaoHuangRun is active and bgMove.isYu is false, and does
    /// nothing otherwise. Input and background movement are both stopped before the ending objects
    /// are swapped in.
    /// </summary>
    public void ShowSan()
    {
        if (GetObj("XiaoHuangRun").activeSelf && !Singleton<UIGameManager>.Instance.scene.bgMove.isYu)
        {
            TakeAway();
            Singleton<UIGameManager>.Instance.isGameStart = false;
            Singleton<UIGameManager>.Instance.scene.bgMove.StopMove();
            OpenObj("XiaoHuangSan");
            CloseObj("Teacher");
            OpenObj("TeacherJiao");
            GameOver("阵雨下，男主背着包拿着伞");
            gameObject.SetActive(false);
        }

    }
}
