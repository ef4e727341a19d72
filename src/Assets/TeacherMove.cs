/*
 * Moves the teacher linearly to TeacherAngry's local position over 10 s starting from Start. On
 * arrival it stops the game, hides its own Image, shows TeacherAngry and calls GameOver. StopMove,
 * called from Zhong.Action, pauses that tween and makes the Image clickable.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TeacherMove : BaseProp
{
    Tweener tweener;

    protected override void Start()
    {
        base.Start();
        Move();
    }

    void Move()
    {
        tweener = transform.DOLocalMove(GetObj("TeacherAngry").transform.localPosition, 10f).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                UIGameManager.Instance.isGameStart = false;
                GetComponent<Image>().enabled = false;
                OpenObj("TeacherAngry");
                GameOver("班主任到了男主旁边生气状&上面是肌肉男在打拳");
            });
    }

    public void StopMove()
    {
        // Requires Move to have run, since tweener is assigned only there.
        tweener.Pause();
        GetComponent<Image>().raycastTarget = true;
    }
}
