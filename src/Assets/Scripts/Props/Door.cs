/*
 * A click during play stops play, hides the door image, shows the open door, the teacher and
 * "XiaoHuangDown", and ends the game with GameOver.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Door : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        UIGameManager.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("DoorOpen");
        OpenObj("Teacher");
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangDown");
        GameOver();
    }
}
