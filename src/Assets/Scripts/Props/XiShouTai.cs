/*
 * A click loses the game if "MuscleMen" is visible. Otherwise it remembers which player pose to
 * restore, hides the player and shows "XiaoHuangXi" for one second. It then reactivates the
 * remembered pose and resumes play.
 */
using DG.Tweening;
using UnityEngine;

public class XiShouTai : BaseProp
{

    /// <summary>
    /// Holds the pose object that is reactivated after the one-second wash.
    /// </summary>
    private GameObject player;

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (GetObj("MuscleMen").activeSelf) {
            CloseObj("MuscleMenDa");
            UIGameManager.Instance.HidePlayer();
            OpenObj("XiaoHuangXue");
            GameOver("洗手台前男主被肌肉男打");
        } else {
            UIGameManager.Instance.isGameStart = false;
            if (GetObj("XiaoHuang").activeSelf) {
                player = GetObj("XiaoHuang");

            }
            // This check runs after the "XiaoHuang" check, so when both are visible the red pose
            // wins. That case restores "XiaoHuangRed2" and turns off this object's raycast, so it
            // cannot be used again.
            if (GetObj("XiaoHuangRed").activeSelf) {
                player = GetObj("XiaoHuangRed2");
                CloseImageRaycast(this.gameObject);
            }
            UIGameManager.Instance.HidePlayer();
            OpenObj("XiaoHuangXi");
            
            StartCoroutine(Delety(1, () => {
                UIGameManager.Instance.isGameStart = true;
                CloseObj("XiaoHuangXi");
                player.SetActive(true);
            }));
        }
    }
}
