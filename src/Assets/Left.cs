/*
 * Responds to two item ids registered through ConstainIdOnce, with ShowPlane for 20367 and
 * ShowWind for 20348. Each handler increments the shared scene.num, pauses the game, and plays a
 * short animation with the teacher. After a delay it reads scene.num to move ThreePeople to one of
 * three end markers and restores one character's sprite from normalPeople. The third restore
 * completes the level. TimerMove and Zhong.ActionS23 share the same scene.num counter, so restores
 * from any of them count toward the same total.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Left : BaseProp
{
    /// <summary>
    /// Indexed as 0 for WeakMen, 1 for MuscleMen and 2 for XiaoHuang, so it needs at least three
    /// entries.
    /// </summary>
    public Sprite[] normalPeople;

    public override void PlayAction()
    {
        // Runs the base action before registering the id-specific handlers.
        base.PlayAction();
        ConstainIdOnce(20367,ShowPlane);
        ConstainIdOnce(20348, ShowWind);
    }

    private void ShowPlane()
    {
        // Incremented before the delayed check reads it; for example, a count of 0 becomes 1,
        // which selects ThreePeopleEnd1 and restores WeakMen.
        UIGameManager.Instance.scene.num++;

        // The game stays paused while Plane2 flies for 3 s, and the tween's completion resumes it
        // and switches the teacher back.
        UIGameManager.Instance.isGameStart = false;
        OpenObj("Plane2");
        GetObj("Plane2").transform.DOMove(GetObj("Plane2End").transform.position,3f).OnComplete(()=> {
            UIGameManager.Instance.isGameStart = true;
            CloseObj("TeacherTai");
            OpenObj("Teacher");
        });

        // At 0.5 s the teacher is swapped to TeacherTai, and the swap is undone when Plane2
        // arrives.
        StartCoroutine(Delety(0.5f, () =>
        {
            CloseObj("Teacher");
            OpenObj("TeacherTai");
        }));

        StartCoroutine(Delety(1f, () =>
        {
            // The counter is read when the 1 s delay ends, not when ShowPlane was called, so an
            // increment in between changes which branch runs; only values 1 to 3 select a branch.
            if (UIGameManager.Instance.scene.num == 1)
            {
                GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd1").transform.position, 1f).OnComplete(() =>
                 {
                     GetObj("WeakMen").GetComponent<Image>().sprite = normalPeople[0];
                 });
            }

            if (UIGameManager.Instance.scene.num == 2)
            {
                GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd2").transform.position, 1f).OnComplete(() =>
                {
                    GetObj("MuscleMen").GetComponent<Image>().sprite = normalPeople[1];
                });
            }

            if (UIGameManager.Instance.scene.num == 3)
            {
                GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd3").transform.position, 1f).OnComplete(() =>
                {
                    GetObj("XiaoHuang").GetComponent<Image>().sprite = normalPeople[2];
                    // The third restore ends the level with success.
                    GameCompelete("三人在阴影下正常肤色");
                });
            }

        }));

    }

    /// <summary>
    /// Pauses the game, shows Wind, and after 0.5 s starts the Mao animator. After another 2 s the
    /// teacher runs to TeacherEnd2 and back, 3 s each way, so the game resumes about 8.5 s after
    /// the call.
    /// </summary>
    public void ShowWind()
    {
        UIGameManager.Instance.isGameStart = false;
        UIGameManager.Instance.scene.num++;
        OpenObj("Wind");

        StartCoroutine(Delety(0.5f, () =>
        {
            GetObj("Mao").GetComponent<Animator>().enabled = true;
            StartCoroutine(Delety(2f, () =>
            {
                CloseObj("Teacher");
                // The running teacher object stands in for Teacher during the trip, and the swap
                // is reversed when it returns.
                OpenObj("TeacherGuangRun");

                GetObj("TeacherGuangRun").transform.DOMove(GetObj("TeacherEnd2").transform.position,3f).OnComplete(() => 
                {
                    CloseObj("TeacherGuangRun");

                    OpenObj("TeacherEnd2");

                    // Returns to wherever Teacher sits now, which is the spot the teacher left
                    // from.
                    GetObj("TeacherEnd2").transform.DOMove(GetObj("Teacher").transform.position,3f).OnComplete(() => 
                    {
                        // Clears any rotation on TeacherEnd2 before it is hidden, so it is upright
                        // when shown again.
                        GetObj("TeacherEnd2").transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        CloseObj("TeacherEnd2");
                        OpenObj("Teacher");
                        UIGameManager.Instance.isGameStart = true;
                    });
                });

                // Runs 3.5 s after ShowWind starts (0.5 + 2 + 1), while the teacher is still away;
                // the count is read at that moment.
                StartCoroutine(Delety(1f, () =>
                {
                    if (UIGameManager.Instance.scene.num == 1)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd1").transform.position, 1f).OnComplete(() =>
                        {
                            GetObj("WeakMen").GetComponent<Image>().sprite = normalPeople[0];
                        });
                    }

                    if (UIGameManager.Instance.scene.num == 2)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd2").transform.position, 1f).OnComplete(() =>
                        {
                            GetObj("MuscleMen").GetComponent<Image>().sprite = normalPeople[1];
                        });
                    }

                    if (UIGameManager.Instance.scene.num == 3)
                    {
                        GetObj("ThreePeople").transform.DOMove(GetObj("ThreePeopleEnd3").transform.position, 1f).OnComplete(() =>
                        {
                            GetObj("XiaoHuang").GetComponent<Image>().sprite = normalPeople[2];
                            GameCompelete("三人在阴影下正常肤色");
                        });
                    }
                }));
            }));
        }));
    }
}
