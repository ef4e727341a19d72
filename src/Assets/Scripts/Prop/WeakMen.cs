/*
 * Runs the weak man's scenes. The public entry points choose an ending from which named objects
 * are active or from this object's own name. PlayAction maps item ids to a colour swap, a Ji
 * ending, a soap scene and a switch to WeakMenRedAndTang. Checks on gameObject.name make one
 * component behave differently on the WeakMen, WeakMenBlack and WeakMenRedAndTang objects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WeakMen : BaseProp
{
    public void AcitonS4()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }
        // The active variant picks the ending: WeakMen leads to GameOver and WeakMenClam to the
        // success run. If neither is active, nothing happens and isGameStart stays true.
        if (GetObj("WeakMen").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("TeacherAngry");
            OpenObj("TeacherAngry2");
            GameOver("同手同脚出汗的文弱男&生气的班主任");
        }
        else if (GetObj("WeakMenClam").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("WeakMenWalk");
            CloseObj("TeacherAngry");
            OpenObj("Teacher");
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangRun");
            GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2).OnComplete(() =>
            {
                GameCompelete("正常走路状的文弱男&呼气擦汗的班主任");
            });
        }
    }

    public void ActionS7()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }

        // Only the WeakMen and WeakMenBlack objects react here. The black variant also swaps Red2
        // for Black2 so the shown colour matches. GameOver receives null instead of a label.
        if (this.gameObject.name.Equals("WeakMen") || this.gameObject.name.Equals("WeakMenBlack"))
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            transform.GetComponent<Image>().enabled = false;
            OpenObj("WeakMenCry");
            CloseObj("Desk1");
            if (this.gameObject.name.Equals("WeakMenBlack"))
            {
                CloseObj("Red2");
                OpenObj("Black2");
            }
            OpenObj("Desk2");
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoHuangDown");
            GameOver(null);
        }
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20311, ShowBlack);
        ConstainIdOver(20333, ShowJi);
        ConstainIdOnce(20345, ShowFeiZao);
        ConstainIdOnce(20309, () =>
        {
            OpenObj("WeakMenRedAndTang");
            // This copy hides itself after enabling its replacement. Later item ids then reach the
            // component on WeakMenRedAndTang, which ShowBlack handles by name.
            this.gameObject.SetActive(false);
        });
    }

    private void ShowBlack()
    {
        // Both branches swap Red for Black and differ only in which black variant replaces this
        // image. Any other object name does nothing.
        if (this.gameObject.name.Equals("WeakMen"))
        {
            transform.GetComponent<Image>().enabled = false;
            OpenObj("WeakMenBlack");
            CloseObj("Red");
            OpenObj("Black");
        }
        else if (this.gameObject.name.Equals("WeakMenRedAndTang"))
        {
            transform.GetComponent<Image>().enabled = false;
            OpenObj("WeakMenBlackAndTang");
            CloseObj("Red");
            OpenObj("Black");
        }
    }

    public void ActionS9()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { return; }

        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoHuangDOwn");
        GetComponent<Image>().enabled = false;
        OpenObj("WeakMenCry");
        GameOver(null);
    }

    private void ShowJi()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("WeakMenJi");
        StartCoroutine(Delety(0.5f, () =>
        {
            OpenObj("TeacherAngry2");
            GameOver("文弱男吉利服状");
        }));
    }

    private void ShowFeiZao()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("WeakMen");
        StartCoroutine(Delety(1f, () =>
        {
            CloseObj("WeakMen");
            OpenObj("WeakMenXiWan");
            CloseObj("Cloth2");
            CloseObj("Water2");
            // The inner callback restores isGameStart and deactivates this object last.
            // Deactivating a GameObject stops the coroutines running on its components.
            StartCoroutine(Delety(1f, () =>
            {
                Singleton<UIGameManager>.Instance.isGameStart = true;
                CloseObj("WeakMenXiWan");

                this.gameObject.SetActive(false);
            }));
        }));
    }
}
