/*
 * Toggles the "Zhentou" object between 0 and -35 degrees of z rotation with one-second tweens, and
 * isClck ignores clicks during a tween. While it is rotated, a click takes a visible "Phone"
 * instead of rotating back.
 */
using DG.Tweening;
using UnityEngine;

public class Zhentou : BaseProp
{
    private bool isMove;

    private bool isClck;

    private Vector3 startPos;


    protected override void Start()
    {
        base.Start();
    }

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        startPos = GetObj("ZhentouEnd").transform.position;
        if (!isClck) {
            isClck = true;
            if (isMove) {
                if (GetObj("Phone").activeSelf) {
                    ItemPack.Instance.PutIn(GetObj("Phone").GetComponent<Prop>());
                    CloseObj("Phone");
                    // No tween runs on this path, so isClck is reset right away and the next click
                    // rotates the object back to zero.
                    isClck = false;
                    return;
                }
                isMove = false;
                GetObj("Zhentou").transform.DORotate(Vector3.zero, 1).OnComplete(()=> {
                    isClck = false;
                });

            } else {
                isMove = true;
                GetObj("Zhentou").transform.DORotate(new Vector3(0,0,-35), 1).OnComplete(() => {
                    isClck = false;
                });
            }
        }
            
    }
}
