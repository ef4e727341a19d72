/*
 * Item 20330 shows "Zhen", then "FF" after half a second. If "Teacher" is active at that moment,
 * play stops, "Find" appears after another half second, and half a second later "FF" closes and
 * the game is lost. Otherwise nothing further happens.
 */
using UnityEngine;

public class Quan : BaseProp
{

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20330, ShowF);
    }

    private void ShowF()
    {
        OpenObj("Zhen");
        StartCoroutine(Delety(0.5f, () => {
            OpenObj("FF");
            if (GetObj("Teacher").activeSelf) {
                UIGameManager.Instance.isGameStart = false;
                StartCoroutine(Delety(0.5f, () => {
                    OpenObj("Find");
                    StartCoroutine(Delety(0.5f, () => {
                        CloseObj("FF");
                        GameOver("FFF团成员在光阵里发现班主任");
                    }));
                    
                }));
            }
            
        }));
    }
    

}
