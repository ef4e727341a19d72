/*
 * Handles clicks on two screens with mirrored logic. If the matching character is visible, the
 * click plays a 1.5-second tween and the game is lost. Otherwise it starts a washing state, turns
 * off raycasts on both screens and wins after three seconds. The shared isGameStart flag gates the
 * clicks and also decides whether the delayed win still applies.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DangBan : BaseProp
{

    public void Action1()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        // While either washing state is shown, clicks are ignored, so a wash already running
        // cannot be started again from either screen.
        if (GetObj("XiaoHuangXi1").activeSelf || GetObj("XiaoHuangXi2").activeSelf) return;
        if (GetObj("MuscleMen").activeSelf) {
            // isGameStart is cleared before the tween so other props ignore clicks during the 1.5
            // seconds before GameOver.
            UIGameManager.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("DangBan1Open");
            CloseObj("MuscleMen");
            CloseObj("Cloth1");
            OpenObj("MuscleMenAngry");
            GetObj("\u0005Pen").transform.DOMove(GetObj("\u0005PenEnd").transform.position,1.5f).OnComplete(()=> {
                GameOver("浴室里肌肉男切正面_一手拿军装挡重要部位一手怒指");
            });
            
        } else {
            OpenObj("Water1");
            OpenObj("Cloth1");
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangXi1");
            // Both screens lose raycasts, so after one wash starts neither screen can receive a
            // click.
            CloseImageRaycast(GetObj("DangBan1"));
            CloseImageRaycast(GetObj("DangBan2"));
            StartCoroutine(Delety(3, () => {
                // The flag is checked again after the delay. If another prop ended play during
                // those three seconds, the win is skipped and the washing objects stay as they
                // are.
                if (UIGameManager.Instance.isGameStart)
                {
                    UIGameManager.Instance.isGameStart = false;
                    CloseObj("Water1");
                    CloseObj("Cloth1");
                    CloseObj("XiaoHuangXi1");
                    OpenObj("XiaoHuangXiWan");
                    GameCompelete("男主_正面_穿军装&洗澡完毕状");
                }
            }));
        }
    }

    /// <summary>
    /// Mirrors Action1 for the second screen, using "WeakMenNo", "Cloth2", "Water2" and
    /// "XiaoHuangXi2".
    /// </summary>
    public void Action2()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (GetObj("XiaoHuangXi1").activeSelf || GetObj("XiaoHuangXi2").activeSelf) return;
        if (GetObj("WeakMenNo").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("DangBan2Open");
            CloseObj("WeakMenNo");
            CloseObj("Cloth2");
            OpenObj("WeakMenAngry");
            GetObj("\u0005Pen").transform.DOMove(GetObj("\u0005PenEnd").transform.position, 1.5f).OnComplete(() => {
                GameOver("文弱男_正面_两手拿军装挡住重要部位&委屈状");
            });
        } else {
            OpenObj("Water2");
            OpenObj("Cloth2");
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangXi2");
            CloseImageRaycast(GetObj("DangBan1"));
            CloseImageRaycast(GetObj("DangBan2"));
            StartCoroutine(Delety(3, () => {
                if (UIGameManager.Instance.isGameStart)
                {
                    UIGameManager.Instance.isGameStart = false;
                    CloseObj("XiaoHuangXi2");
                    CloseObj("Water2");
                    CloseObj("Cloth2");
                    OpenObj("XiaoHuangXiWan");
                    GameCompelete("男主_正面_穿军装&洗澡完毕状");
                }
                    
            }));
        }
    }

}
