/*
 * Drives clock-style timers and click handlers chosen per level. Start picks a rotation tween on
 * Min or s from currentLevel (6, 18, 19 or 21). Most of these tweens ring DaLing through
 * SoundManager when done and then choose GameOver or GameCompelete from which scene objects are
 * active. The per-instance counter num is shared by ActionS22 and ActionS23, which step the S to
 * S4 sprites and move Clound or send the teacher out. ActionS23 also increments scene.num, so it
 * counts toward the same three restores as Left. Action pauses tweener, which only SeoundsMove
 * assigns, so it depends on the level 6 path having run.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Zhong : BaseProp
{
    /// <summary>
    /// Assigned only by SeoundsMove; Action pauses it.
    /// </summary>
    Tweener tweener;
    /// <summary>
    /// Click counter used by both ActionS22 and ActionS23; it starts at 0 and is never reset here.
    /// </summary>
    int num;
    /// <summary>
    /// Same layout as elsewhere: 0 for WeakMen, 1 for MuscleMen and 2 for XiaoHuang.
    /// </summary>
    public Sprite[] normalPeople;

    protected override void Start()
    {
        base.Start();

        if (UIGameManager.Instance.currentLevel == 6)
        {
            // On level 6 the s rotation starts only if ZhongPanel is hidden at startup.
            if (!GetObj("ZhongPanel").activeSelf)
            {
                SeoundsMove();
            }
        }

        if (UIGameManager.Instance.currentLevel == 18)
        {

            MinMove();
        }

        if (UIGameManager.Instance.currentLevel == 19)
        {
            SeoundsMove2();
        }

        if (UIGameManager.Instance.currentLevel == 21)
        {
            SeoundsMove3();
        }
    }


    /// <summary>
    /// Level 21 timer: Min makes one full turn in 20 s. Only if the game is still running then does
    /// it ring, show XiaoHuangHei and fail, so a level already ended is left alone.
    /// </summary>
    void SeoundsMove3()
    {
        GetObj("Min").transform.DORotate(new Vector3(0f, 0f, -360f), 20f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (UIGameManager.Instance.isGameStart)
            {
                if (SoundManager.Instance != null)
                {
                    SoundManager.Instance.PlayBgm2(SoundType.DaLing, false);
                }

                UIGameManager.Instance.isGameStart = false;

                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangHei");

                GameOver();
            }
        });
    }


    /// <summary>
    /// Level 18 timer: Min makes one full turn in 15 s. The bell always rings, but the game fails
    /// only if XiaoHuangXiWan is inactive and the game is still running.
    /// </summary>
    void MinMove()
    {
        GetObj("Min").transform.DORotate(new Vector3(0f, 0f, 360f), 15f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayBgm2(SoundType.DaLing, false);
            }

            if (!GetObj("XiaoHuangXiWan").activeSelf)
            {
                if (UIGameManager.Instance.isGameStart)
                {
                    UIGameManager.Instance.isGameStart = false;

                    GameOver("（时间到）男主右侧面立正状&端着澡盆");
                }
            }
        });


        // At 13 s, 2 s before the timer ends, an active MuscleMen is swapped for MuscleMenXiWan
        // for 1 s and Cloth1 is hidden.
        StartCoroutine(Delety(13f, () =>
        {
            if (UIGameManager.Instance.isGameStart)
            {
                if (GetObj("MuscleMen").activeSelf)
                {
                    CloseObj("MuscleMen");
                    OpenObj("MuscleMenXiWan");
                    CloseObj("Cloth1");

                    StartCoroutine(Delety(1f, () =>
                    {
                        CloseObj("MuscleMenXiWan");
                    }));
                }
            }
        }));
    }

    void SeoundsMove()
    {
        // Level 6 rotation of s over 10 s, with no completion callback; its handle is kept so
        // Action can pause it.
        tweener = GetObj("s").transform.DORotate(new Vector3(0f, 0f, -360f), 10f, RotateMode.FastBeyond360);
    }

    /// <summary>
    /// Ignored unless the game runs. It halts the teacher's approach and makes the teacher
    /// clickable, pauses the s rotation, then puts this Prop into ItemPack and hides its Image and
    /// ZhongPanel.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        GetObj("Teacher").GetComponent<TeacherMove>().StopMove();
        OpenImageRaycast(GetObj("Teacher"));
        tweener.Pause();
        ItemPack.Instance.PutIn(GetComponent<Prop>());
        GetComponent<Image>().enabled = false;
        OpenObj("ZhongNo");
        CloseObj("ZhongPanel");
    }

    /// <summary>
    /// Reparents the panel under showLittlePanelTrans while open; CloseZhongPanel puts it back
    /// under Lou, so the two calls are meant to be paired.
    /// </summary>
    public void ShowZhongPanel()
    {
        GetObj("ZhongPanel").transform.SetParent(UIGameManager.Instance.showLittlePanelTrans);
        OpenObj("ZhongPanel");
    }

    public void CloseZhongPanel()
    {
        GetObj("ZhongPanel").transform.SetParent(GetObj("Lou").transform);
        CloseObj("ZhongPanel");
    }

    /// <summary>
    /// Two-step click handler with no isGameStart check. From h4 it advances to the h5 state; from
    /// h5 it moves to h6 and h3 and disables the panel image and the ZhongArea raycast so no
    /// further clicks arrive. It then rings the bell and opens the door, and 2 s later shows the
    /// Bao versions of the teacher and WeakMen. If neither h4 nor h5 is active it does nothing.
    /// </summary>
    public void ActionS10()
    {
        if (GetObj("h4").activeSelf)
        {
            CloseObj("h4");
            CloseObj("h1");
            OpenObj("h5");
            OpenObj("h2");
        }
        else if (GetObj("h5").activeSelf)
        {
            CloseImage(GetObj("ZhongPanel"));
            CloseImageRaycast(GetObj("ZhongArea"));
            CloseObj("h2");
            CloseObj("h5");
            OpenObj("h6");
            OpenObj("h3");

            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayBgm2(SoundType.DaLing, false);
            }
            CloseObj("DoorClose");
            OpenObj("DoorOpen");
            CloseObj("Teacher");
            CloseObj("WeakMen");
            StartCoroutine(Delety(2f, () =>
            {
                OpenObj("TeacherBao");
                OpenObj("WeakMenBao");
            }));

        }
    }

    /// <summary>
    /// Level 19 timer: after an 18 s turn of Min it rings, stops the game and walks the teacher to
    /// TeacherAngry over 2 s.
    /// </summary>
    void SeoundsMove2()
    {
        GetObj("Min").transform.DORotate(new Vector3(0f, 0f, -360f), 18f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayBgm2(SoundType.DaLing, false);
            }

            // Saved before the move so a passing inspection can send the teacher back to where
            // they started.
            var startPos = GetObj("Teacher").transform.position;
            UIGameManager.Instance.isGameStart = false;

            OpenObj("Teacher");
            GetObj("Teacher").transform.DOMove(GetObj("TeacherAngry").transform.position, 2f).OnComplete(()=> 
            {
                // A 180 degree turn about Y faces the teacher the other way for the inspection.
                GetObj("Teacher").transform.rotation = Quaternion.Euler(0, 180f, 0);
                if (GetObj("Box").activeSelf)
                {
                    if (GetObj("BeiGood").activeSelf)
                    {
                        if (!GetObj("Banana").activeSelf)
                        {
                            // eulerAngles.z lies in 0 to 360, so this passes only for 0 to 1
                            // degree; a slight negative tilt reads near 359 and fails.
                            if (GetObj("Zhentou").transform.eulerAngles.z <= 1)
                            {
                                GetObj("Teacher").transform.DOMove(startPos, 2f).OnComplete(() =>
                                {
                                    GameCompelete("豆腐块的被子");
                                });

                                // Skips the failure path once all four conditions hold.
                                return;
                            }
                        }
                    }
                }


                CloseObj("Teacher");
                OpenObj("TeacherAngry");
                GameOver();
            });
        });
    }

    /// <summary>
    /// Each click while the game runs advances num. Clicks 1 to 4 step the sprites S to S2 to S3 to
    /// S4 and back to S, and move Clound to CloundEnd1 to CloundEnd4 over 1 s. The game is paused
    /// during each move, so further clicks are ignored until it lands. The fourth move hides Clound
    /// and turns off this object's raycast, and any later value of num matches no branch.
    /// </summary>
    public void ActionS22()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        num++;

        if (num == 1)
        {
            UIGameManager.Instance.isGameStart = false;

            CloseObj("S");
            OpenObj("S2");
            GetObj("Clound").transform.DOMove(GetObj("CloundEnd1").transform.position,1f).OnComplete(()=> 
            {
                UIGameManager.Instance.isGameStart = true;
            });
        }
        if (num == 2)
        {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("S2");
            OpenObj("S3");
            GetObj("Clound").transform.DOMove(GetObj("CloundEnd2").transform.position, 1f).OnComplete(() =>
            {
                UIGameManager.Instance.isGameStart = true;
            });
        }
        if (num == 3)
        {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("S3");
            OpenObj("S4");
            GetObj("Clound").transform.DOMove(GetObj("CloundEnd3").transform.position, 1f).OnComplete(() =>
            {
                UIGameManager.Instance.isGameStart = true;
            });
        }
        if (num == 4)
        {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("S4");
            OpenObj("S");

            GetObj("Clound").transform.DOMove(GetObj("CloundEnd4").transform.position, 1f).OnComplete(() =>
            {
                CloseObj("Clound");
                CloseImageRaycast(gameObject);
                UIGameManager.Instance.isGameStart = true;
            });
        }
    }

    /// <summary>
    /// The first click only swaps S for S2 without pausing. The second pauses the game, shows S3
    /// and increments scene.num, then shows Think for 0.5 s before the teacher runs to TeacherEnd
    /// over 2 s. ThreePeople then moves to the end marker chosen by scene.num, and one sprite is
    /// restored. The teacher returns over 2 s, which resumes the game or, on the third restore,
    /// completes the level.
    /// </summary>
    public void ActionS23()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        num++;

        if (num == 1)
        {
            CloseObj("S");
            OpenObj("S2");
        }

        if (num == 2)
        {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("S2");
            OpenObj("S3");

            UIGameManager.Instance.scene.num++;

            OpenObj("Think");

            StartCoroutine(Delety(0.5f, () =>
            {
                CloseObj("Think");
                CloseObj("Teacher");
                OpenObj("TeacherRun");

                GetObj("TeacherRun").transform.DOMove(GetObj("TeacherEnd").transform.position,2f).OnComplete(()=> 
                {
                    GetObj("TeacherRun").transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    // scene.num is read after the teacher's 2.5 s trip, so only values 1 to 3
                    // select a branch.
                    if (UIGameManager.Instance.scene.num == 1)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd1").transform.position, 1f).OnComplete(() =>
                        {
                            GetObj("WeakMen").GetComponent<Image>().sprite = normalPeople[0];

                            GetObj("TeacherRun").transform.DOMove(GetObj("Teacher").transform.position, 2f).OnComplete(() =>
                            {
                                CloseObj("TeacherRun");
                                OpenObj("Teacher");
                                UIGameManager.Instance.isGameStart = true;
                            });
                        });
                    }

                    if (UIGameManager.Instance.scene.num == 2)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd2").transform.position, 1f).OnComplete(() =>
                         {
                             GetObj("MuscleMen").GetComponent<Image>().sprite = normalPeople[1];

                             GetObj("TeacherRun").transform.DOMove(GetObj("Teacher").transform.position, 2f).OnComplete(() =>
                             {
                                 CloseObj("TeacherRun");
                                 OpenObj("Teacher");
                                 UIGameManager.Instance.isGameStart = true;
                             });
                         });
                    }

                    if (UIGameManager.Instance.scene.num == 3)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd3").transform.position, 1f).OnComplete(() =>
                        {
                            GetObj("XiaoHuang").GetComponent<Image>().sprite = normalPeople[2];

                            GetObj("TeacherRun").transform.DOMove(GetObj("Teacher").transform.position, 2f).OnComplete(() =>
                            {
                                CloseObj("TeacherRun");
                                OpenObj("Teacher");
                                GameCompelete("三人在阴影下正常肤色");
                            });
                        });
                    }
                });


            }));


            // Runs right away, before the delayed sequence, hiding this object's Image after the
            // second click.
            CloseImage(gameObject);
        }
    }
}
