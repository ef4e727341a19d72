/*
 * Handles the teacher prop's click actions and its scripted sequence, swapping named scene objects
 * through the BaseProp helpers and chaining DOTween animations that end in GameOver or
 * GameCompelete. Every ActionS handler returns at once unless UIGameManager.Instance.isGameStart
 * is set. The ending handlers clear that flag and hide this object's Image before animating, so
 * the scene stops taking clicks. ActionS13, ActionS15 and ActionS17 leave the flag alone and only
 * change objects. PlayAction hands ShowTeacher to ConstainIdOver with id 20308.
 */
using DG.Tweening;
using UnityEngine;

public class Teacher : BaseProp {
    public void ActionS2() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        // Cleared before any animation so a second click during the chase returns at the guard.
        UIGameManager.Instance.isGameStart = false;
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangRun");
        // The runner reaches the end x after 1 s and is closed. The 0.5 s scale tween below then
        // starts the teacher's 2 s run to the same x, so GameOver fires about 2.5 s after the
        // click.
        GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 1)
            .OnComplete(() => { CloseObj("XiaoHuangRun"); });
        transform.DOScale(1, 0.5f).OnComplete(() => {
            OpenObj("TeacherRun");
            GetObj("TeacherRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2)
                .OnComplete(() => { GameOver("男主被班主任追赶，画面上方有666横幅"); });
        });
    }

    public void ActionS5() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        OpenObj("TeacherDiao");
        GameOver("老班掉裤子");
    }

    public override void PlayAction() {
        base.PlayAction();
        // ShowTeacher is passed as a callback for id 20308; when it runs is decided by
        // ConstainIdOver.
        ConstainIdOver(20308, ShowTeacher);
    }

    /// <summary>
    /// Runs without checking isGameStart: TeacherTrun shows for 0.5 s, TeacherXue rotates 90
    /// degrees over 1 s, then the runner moves for 2 s to XiaoHuangRunEnd, so GameCompelete comes
    /// about 3.5 s after the start.
    /// </summary>
    void ShowTeacher() {
        OpenObj("TeacherTrun");
        StartCoroutine(Delety(0.5f, () => {
            CloseObj("TeacherTrun");
            OpenObj("TeacherXue");
            GetObj("TeacherXue").transform.DORotate(new Vector3(0, 0, 90), 1)
                .OnComplete(() => {
                    CloseObj("XiaoHuang");
                    OpenObj("XiaoHuangRun");
                    GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2)
                        .OnComplete(() => {
                            GameCompelete("肌肉男打军拳将班主任打出鼻血到底");
                        });
                });
        }));
    }

    public void ActionS10() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        OpenObj("TeacherAngry");
        GameOver("班主任正面发火状&嘴角还有一坨米");
    }

    public void ActionS13() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        // Only one item is collected per click, Hand before MoJing; the flag stays set so a later
        // click can take the next one.
        if (GetObj("Hand").activeSelf) {
            ItemPack.Instance.PutIn(GetObj("Hand").GetComponent<Prop>());
            GetObj("Hand").SetActive(false);
            return;
        }

        if (GetObj("MoJing").activeSelf) {
            ItemPack.Instance.PutIn(GetObj("MoJing").GetComponent<Prop>());
            GetObj("MoJing").SetActive(false);
            return;
        }
    }

    public void ActionS15() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        // Toggles between XiaoHuang and XiaoHuangRight; if neither is active the click does
        // nothing.
        if (GetObj("XiaoHuang").activeSelf) {
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangRight");
            return;
        }

        if (GetObj("XiaoHuangRight").activeSelf) {
            CloseObj("XiaoHuangRight");
            OpenObj("XiaoHuang");
            return;
        }
    }

    public void ActionS17() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        // The whistle plays on every accepted click, even when neither figure below is active.
        if (SoundManager.Instance != null)
            SoundManager.Instance.PlayEffect(SoundType.ShaoZi);

        if (GetObj("XiaoHuang").activeSelf) {
            CloseObj("XiaoHuang");
            CloseObj("MuscleMen");

            OpenObj("XiaoHuangPuFu");
            OpenObj("MuscleMenPuFu");

            // The background shift after 1.5 s runs independently of both crawl tweens.
            StartCoroutine(Delety(1.5f, () => { UIGameManager.Instance.ChangeBgPosition(1); }));
            GetObj("MuscleMenPuFu").transform.DOLocalMove(GetObj("QiZi2").transform.localPosition, 5)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    CloseObj("MuscleMenPuFu");

                    OpenObj("MuscleMenStand");
                });
            // The player's 4 s crawl ends before the 5 s crawl above, so GameOver fires while the
            // other figure is still moving.
            GetObj("XiaoHuangPuFu").transform.DOLocalMove(GetObj("XiaoHuangPuFuX").transform.localPosition, 4)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    CloseObj("XiaoHuangPuFu");

                    OpenObj("XiaoHuangPuFuX");
                    GameOver("男主在草地上伏着被铁丝网压着状");
                });
            return;
        }

        if (GetObj("XiaoHuang2").activeSelf) {
            CloseObj("XiaoHuang2");
            CloseObj("MuscleMen2");

            OpenObj("XiaoHuangPuFu2");
            OpenObj("MuscleMenPuFu2");

            StartCoroutine(Delety(1.5f, () => { UIGameManager.Instance.ChangeBgPosition(1); }));
            GetObj("MuscleMenPuFu2").transform.DOLocalMove(GetObj("QiZi").transform.localPosition, 5)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    CloseObj("MuscleMenPuFu2");

                    OpenObj("MuscleMenStand2");
                });
            // Here the player crawls for 6 s, one second longer than the 5 s tween above, so
            // GameCompelete comes after MuscleMenStand2 is shown.
            GetObj("XiaoHuangPuFu2").transform.DOLocalMove(GetObj("QiZi2").transform.localPosition, 6)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    CloseObj("XiaoHuangPuFu2");

                    OpenObj("XiaoHuangStand2");
                    GameCompelete("男主站在旗子旁边");
                });
            return;
        }
    }

    public void ActionS22() {
        if (!UIGameManager.Instance.isGameStart)
            return;

        UIGameManager.Instance.isGameStart = false;
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        // The three branches depend on which player variant is active; if none is, the method ends
        // with input already disabled.
        if (GetObj("XiaoHuang").activeSelf) {
            CloseObj("XiaoHuang");

            OpenObj("XiaoHuangWu");
            OpenObj("TeacherAngry");
            GameOver();
            return;
        }

        if (GetObj("XiaoHuangRed").activeSelf) {
            CloseObj("XiaoHuangRed");

            OpenObj("XiaoHuangWuRed");
            OpenObj("Teacher2");
            StartCoroutine(Delety(1, () => {
                CloseObj("Teacher2");

                CloseObj("XiaoHuangWuRed");
                OpenObj("XiaoHuangWuRedShen");
                OpenObj("TeacherAngry");
                GameOver("男主_右侧面_摊出红色的手&头有竖线，班主任在旁边生气");
            }));
            return;
        }

        if (GetObj("XiaoHuangRed2").activeSelf) {
            CloseObj("XiaoHuangRed2");

            OpenObj("XiaoHuangWuRed2");
            OpenObj("Teacher2");
            // With Clound active the rain path ends in GameOver after 1 s; otherwise the branch
            // below succeeds.
            if (GetObj("Clound").activeSelf) {
                OpenObj("Yu");
                if (SoundManager.Instance != null)
                    SoundManager.Instance.PlayEffect(SoundType.XiaYu);
                StartCoroutine(Delety(1, () => {
                    CloseObj("XiaoHuangWuRed2");

                    OpenObj("XiaoHuangWu");

                    CloseObj("Teacher2");
                    OpenObj("TeacherAngry");
                    GameOver("男主脸红捂肚子，下雨场景，班主任在旁边生气");
                }));
                return;
            }

            StartCoroutine(Delety(1, () => {
                CloseObj("Teacher2");
                // Image and flag are restored here, so clicks are accepted again during the 2 s
                // walk before GameCompelete.
                GetComponent<UnityEngine.UI.Image>().enabled = true;
                UIGameManager.Instance.isGameStart = true;
                GetObj("XiaoHuangWuRed2").transform.DOMove(GetObj("XiaoHuangWuRed2End").transform.position, 2)
                    .OnComplete(() => { GameCompelete(); });
            }));
        }
    }
}
