/*
 * Scrolls the background left at a constant speed and, each frame while the game runs, checks
 * horizontal distances between scene objects to trigger story events. Finishing the scroll sends
 * the three running characters to a finish marker, and the level completes when the slowest of
 * them arrives. Two proximity checks can end the game early: reaching BaoZi while Kou is inactive,
 * or coming within 30 units of DuWu while Du3 is inactive. Most checks are latched by their own
 * bool so they fire only once.
 */
using UnityEngine;
using DG.Tweening;

public class BGMove : BaseProp
{
    /// <summary>
    /// Handle of the scroll tween, kept so StopMove can pause it; it is assigned only by Move, so
    /// StopMove expects Move to have run.
    /// </summary>
    Tweener tweener;
    GameObject player;
    /// <summary>
    /// Latches the BaoZi proximity check so it fires only on the first frame within range.
    /// </summary>
    bool isBaozi;

    /// <summary>
    /// Set once WeakMen comes within 50 units of Clound; it is public but hidden from the
    /// Inspector.
    /// </summary>
    [HideInInspector]
    public bool isYu;

    /// <summary>
    /// Latches the DuWu check once WeakMen is within 30 units of DuWu.
    /// </summary>
    bool isDu;
    /// <summary>
    /// Latches the swap from standing to running characters.
    /// </summary>
    bool isRun;

    protected override void Start()
    {
        // Cached once, because Update compares this object's x position every frame.
        player = GetObj("XiaoHuang");
        Move();
    }


    public void Move()
    {
        // Moves to local x -3780 over 24 s with linear easing, roughly 157.5 units per second
        // wherever it starts.
        tweener = transform.DOLocalMoveX(-3780, 24f).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                // Clearing the flag stops Update's checks during the finishing run.
                UIGameManager.Instance.isGameStart = false;

                // All three runners head for the same x, with durations of 2, 1.5 and 1 s;
                // completion hangs on the 2 s tween, so it fires only after every runner has
                // arrived.
                GetObj("MuscleMenRun").transform.DOMoveX(GetObj("MuscleMenEnd").transform.position.x, 2f).SetEase(Ease.Linear).OnComplete(
                    () =>
                    {
                        GameCompelete();
                    });

                GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("MuscleMenEnd").transform.position.x, 1.5f).SetEase(Ease.Linear);
                GetObj("WeakMenRun").transform.DOMoveX(GetObj("MuscleMenEnd").transform.position.x, 1f).SetEase(Ease.Linear);
            });
    }

    public void StopMove()
    {
        tweener.Pause();
    }

    void Update()
    {
        // Every check below is skipped unless the game is running.
        if (UIGameManager.Instance.isGameStart)
        {
            if (!isBaozi)
            {
                // Triggers within 150 units horizontally; if Kou is active the player passes and
                // only the XiaYu sound plays.
                if (Mathf.Abs(player.transform.position.x - GetObj("BaoZi").transform.position.x) <= 150f)
                {
                    isBaozi = true;
                    if (!GetObj("Kou").activeSelf)
                    {
                        StopMove();
                        UIGameManager.Instance.isGameStart = false;
                        CloseObj("XiaoHuang");
                        OpenObj("XiaoHuangLiu");
                        CloseObj("Teacher");
                        OpenObj("TeacherJiao");
                        GameOver("包子铺前男主背着包站立流口水");
                        // Returning skips the remaining checks for this frame.
                        return;
                    }
                    else
                    {
                        if (SoundManager.Instance != null)
                        {
                            SoundManager.Instance.PlayEffect(SoundType.XiaYu);
                        }
                    }
                }
            }


            if (!isRun)
            {
                // At 200 units the standing characters are swapped for their running versions,
                // before the 50-unit check for isYu can pass.
                if (Mathf.Abs(GetObj("WeakMen").transform.position.x - GetObj("Clound").transform.position.x) <= 200f)
                {
                    isRun = true;
                    CloseObj("WeakMen");
                    CloseObj("MuscleMen");
                    CloseObj("XiaoHuang");
                    OpenObj("MuscleMenRun");
                    OpenObj("XiaoHuangRun");
                    OpenObj("WeakMenRun");
                }
            }


            if (!isYu)
            {
                if(Mathf.Abs(GetObj("WeakMen").transform.position.x - GetObj("Clound").transform.position.x) <= 50f)
                {
                    isYu = true;
                }
            }


            if (!isDu)
            {
                // Within 300 units this branch runs every frame until isDu is set, pausing the
                // effect sound and opening Du, Du2 and Du4 again each time.
                if(Mathf.Abs(GetObj("WeakMen").transform.position.x - GetObj("DuWu").transform.position.x) <= 300f)
                {
                    if (SoundManager.Instance != null)
                    {
                        SoundManager.Instance.effect.Pause();
                    }

                    OpenObj("Du");
                    OpenObj("Du2");
                    OpenObj("Du4");
                }

                if (Mathf.Abs(GetObj("WeakMen").transform.position.x - GetObj("DuWu").transform.position.x) <= 30f)
                {
                    isDu = true;

                    // At 30 units the check is latched; the game fails only if Du3 is inactive,
                    // and otherwise nothing more happens.
                    if (!GetObj("Du3").activeSelf)
                    {
                        StopMove();
                        CloseObj("XiaoHuangRun");
                        OpenObj("XiaoHuangDown");
                        GameOver("男主在烟雾弹中倒地");
                    }
                }
            }

        }
    }

}
