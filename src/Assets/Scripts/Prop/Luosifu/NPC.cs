/*
 * Item 20303 hides this NPC's image, shows NpcDown and starts a 4 s x-move of TeacherAndHuang.
 * GameOver is called at once, without waiting for that move.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NPC : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(20303, ShowCloth);
    }
    private void ShowCloth()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("NpcDown");
        OpenObj("TeacherAndHuang");
        GetObj("TeacherAndHuang").transform.DOMoveX(GetObj("TeacherAndHuangEnd").transform.position.x, 4);
        GameOver("操场上NPC中暑晕倒状");
    }
}
