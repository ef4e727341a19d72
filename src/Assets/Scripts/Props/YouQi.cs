/*
 * A click picks the prop up unless "Teacher" is visible, in which case the teacher turns angry and
 * the game is lost. Item 20327 plays a sequence that hides "Teacher" and tweens "TeacherRun" away,
 * after which a click takes the pickup path.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YouQi : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart) return;
        if (GetObj("Teacher").activeSelf) {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("Teacher");
            OpenObj("TeacherAngry");
            OpenObj("XiaoHuangDown");
            GameOver();
        } else {
            ItemPack.Instance.PutIn(this.GetComponent<Prop>());
            gameObject.SetActive(false);
        }
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20327, ShowStone);
    }


    private void ShowStone()
    {
        UIGameManager.Instance.isGameStart = false;
        // Only the Image is disabled, so the object stays active while "YouQi2" shows in its
        // place. The Image is turned back on at 0.5s.
        GetObj("YouQi").GetComponent<Image>().enabled = false;
        OpenObj("YouQi2");
        StartCoroutine(Delety(0.5f, () => {
            CloseObj("YouQi2");
            GetObj("YouQi").GetComponent<Image>().enabled = true;
            CloseObj("Teacher");
            OpenObj("TeacherQi");
            // Timeline: "YouQi2" at 0s, "TeacherQi" at 0.5s, "TeacherRun" at 1s, and play resumes
            // when its 1.5-second move ends at 2.5s.
            StartCoroutine(Delety(0.5f, () => {
                CloseObj("TeacherQi");
                OpenObj("TeacherRun");
                GetObj("TeacherRun").transform.DOMove(GetObj("TeacherRunEnd").transform.position, 1.5f).OnComplete(()=> {
                    CloseObj("TeacherRun");
                    UIGameManager.Instance.isGameStart = true;
                });
            }));
        }));
    }
}
