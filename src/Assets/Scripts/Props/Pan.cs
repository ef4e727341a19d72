/*
 * Collects four items dropped onto this object and records each item's id. After each of the first
 * three it shows the matching shoItems entry. The fourth item ends the game, which is won only if
 * all four ids appear in rightIdGrounp.
 */
using UnityEngine;

public class Pan : BaseProp
{
    private int[] AddIdGrounp = new int[4];

    private int num;

    public int[] rightIdGrounp;

    public GameObject[] shoItems;

    public override void PlayAction()
    {
        base.PlayAction();
        num++;
        // num is incremented first, so the first item is stored at index 0 and the fourth at index
        // 3. The id is read from the current grid before TakeAway runs.
        AddIdGrounp[num - 1]=UIGameManager.Instance.currentItemGrid.GetItem().id;
        TakeAway();
        if (num==4) {
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            Hide();
            if (Result()) {
                OpenObj("XiaoHuangHappy");
                OpenObj("FanQieJiDan");
                GameCompelete("男主厨师帽开心表情");
            } else {
                OpenObj("Cai");
                OpenObj("XiaoHuangHei");
                GameOver("男主厨师帽头上竖线");
            }
        } else {
            // Item n shows shoItems[n-1], so shoItems needs at least three entries.
            shoItems[num - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Each stored id only has to match some entry of rightIdGrounp. Repeats are not checked, so
    /// the same correct id given four times also passes.
    /// </summary>
    private bool Result()
    {
        for (int i = 0; i < AddIdGrounp.Length; i++) {
            if (!IsRightId(AddIdGrounp[i])) {
                return false;
            }
        }
        return true;
    }


    private bool IsRightId(int id)
    {
        for (int j = 0; j < rightIdGrounp.Length; j++) {
            if (id == rightIdGrounp[j]) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Deactivates every shoItems entry so only the result objects remain visible.
    /// </summary>
    private void Hide()
    {
        for (int i = 0; i < shoItems.Length; i++) {
            shoItems[i].SetActive(false);
        }
    }
}
