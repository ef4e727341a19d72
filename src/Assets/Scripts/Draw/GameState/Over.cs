/*
 * Plays an ending sequence each time the object is enabled. After a two-second wait, the idle
 * XiaoHuang, WeakMen and MuscleMen objects are swapped for running copies that tween toward the x
 * of XiaoHuangRunEnd. Every object is found by name in the gameObjects array, so each name used
 * here must be present there.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Over : MonoBehaviour
{
    public GameObject[] gameObjects;
    private void OnEnable()
    {
        StartCoroutine(Delety());
    }

    private IEnumerator Delety()
    {
        yield return new WaitForSeconds(2);
        CloseObj("XiaoHuang");
        CloseObj("WeakMen");
        CloseObj("MuscleMen");
        OpenObj("XiaoHuangRun");
        OpenObj("WeakMenRun");
        OpenObj("MuscleMenRun");
        // MuscleMen arrives after 2 s, WeakMen after 2.5 s and XiaoHuang after 3 s. Only
        // XiaoHuang's arrival starts the teacher's 3 s run, so OnBackBtn fires 2 + 3 + 3 = 8 s
        // after enabling.
        GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 3).OnComplete(() =>
        {
            CloseObj("XiaoHuangRun");
            CloseObj("Teacher");
            OpenObj("TeacherRun");
            GetObj("TeacherRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 3).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.OnBackBtn();
            });
        });
        GetObj("WeakMenRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2.5f).OnComplete(() =>
        {
            CloseObj("WeakMenRun");
        });
        GetObj("MuscleMenRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2).OnComplete(() =>
        {
            CloseObj("MuscleMenRun");
        });
    }

    /// <summary>
    /// Scans the array in order and skips null slots. It returns the first exact name match, or
    /// null if none matches. CloseObj and OpenObj call SetActive on that result with no check.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (var item in gameObjects)
        {
            if (item == null)
            { continue; }
            if(item.name==name)
            { return item; }
        }
        return null;
    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
}
