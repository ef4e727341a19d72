/*
 * Item 20351 reveals "KouDai2". Item 20349 acts only while "KouDai2" is visible: it takes the
 * item, pauses play, and after one second swaps the cloud objects, plays the rain effect and
 * tweens both men toward WeakMenEnd's x position.
 */
using UnityEngine;
using DG.Tweening;

public class Shan : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20351, () => {
            OpenObj("KouDai2");
        });

        ConstainIdRepeat(20349, () => {
            if (GetObj("KouDai2").activeSelf) {
                TakeAway();
                UIGameManager.Instance.isGameStart = false;
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangGui2");
                StartCoroutine(Delety(1, () => {
                    CloseObj("CloundW");
                    OpenObj("CloundB");
                    // The sound manager is checked for null, so the scene changes still happen
                    // without audio.
                    if (SoundManager.Instance!=null) {
                        SoundManager.Instance.PlayEffect(SoundType.XiaYu);
                    }
                    OpenObj("Yu");
                    // The win fires from WeakMen's three-second tween. MuscleMen reaches the same
                    // x in 2.5 seconds and is hidden earlier, so it has no effect on the result.
                    GetObj("WeakMen").transform.DOMoveX(GetObj("WeakMenEnd").transform.position.x,3).
                       OnComplete(()=> {
                            CloseObj("WeakMen");
                            GameCompelete("山上男主拜“萧”");
                        });
                    GetObj("MuscleMen").transform.DOMoveX(GetObj("WeakMenEnd").transform.position.x, 2.5f).
                       OnComplete(() => {
                           CloseObj("MuscleMen");
                       });
                }));
            }
        });
    }

}
