/*
 * Tutorial panel that shows one entry of steps at a time, tracked by the 1-based counter num. Next
 * advances it, starting a looping hand hint toward end1 at step 3 and showing the ItemPack at step
 * 4.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class Tutorial : Singleton<Tutorial> {
    public GameObject[] steps;
    public GameObject hand;
    public Transform end1;
    public Transform end2;

    Tweener tweener1;
    Tweener tweener2;

    int num = 1;

    Vector3 startPos;

    void Start() {
        startPos = hand.transform.position;
    }

    public void HideStep() {
        for (int i = 0; i < steps.Length; i++) {
            steps[i].SetActive(false);
        }
    }

    /// <summary>
    /// num survives disabling, so re-enabling the panel shows the step already reached.
    /// </summary>
    void OnEnable() {
        HideStep();
        steps[num - 1].SetActive(true);
    }

    public void Next() {
        // Next must not be called on the last step, since num - 1 would then pass the end of
        // steps.
        steps[num - 1].SetActive(false);
        num++;
        steps[num - 1].SetActive(true);
        if (num == 3)
            StartCoroutine(HandMove(end1));
        if (num == 4)
            ItemPack.Instance.gameObject.SetActive(true);
    }

    public void HidePanel() {
        gameObject.SetActive(false);
    }

    public void StopMove() {
        StopAllCoroutines();
        hand.SetActive(false);
    }

    IEnumerator HandMove(Transform trans) {
        while (true) {
            hand.transform.position = startPos;
            hand.SetActive(true);
            tweener1 = hand.transform.DOMove(trans.position, 1).SetDelay(0.5f).OnComplete(() => { hand.SetActive(false); });
            // Each 2 s cycle is a 0.5 s delay and a 1 s move, then the hand stays hidden for 0.5 s
            // before restarting.
            yield return new WaitForSeconds(2);
        }
    }

    public void Action() {
        UIGameManager.Instance.GameCompelete("女主开门");
    }
}
