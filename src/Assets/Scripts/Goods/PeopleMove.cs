/*
 * Starts a linear DOTween move to end's position over time seconds on its first frame; Stop pauses
 * that tween.
 */
using DG.Tweening;
using UnityEngine;

public class PeopleMove : MonoBehaviour
{
    public Transform end;
    public float time;
    private Tweener tweener;

    void Start()
    {
        tweener = transform.DOMove(end.position, time).SetEase(Ease.Linear);
    }

    public void Stop()
    {
        tweener.Pause();
    }
}
