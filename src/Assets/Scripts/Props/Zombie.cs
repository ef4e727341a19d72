/*
 * Start subscribes OnLeft to the shared left button. The first press swaps "Zombie" for
 * "ZombieZhang" and the second swaps that for "ZombieYouBai".
 */
using UnityEngine;
using UnityEngine.UI;

public class Zombie : BaseProp
{
    private int num;
    protected override void Start()
    {
        base.Start();
        UIGameManager.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(OnLeft);
    }

    private void OnLeft()
    {
       
        if (num == 0) {
            CloseObj("Zombie");
            OpenObj("ZombieZhang");
        }
        if (num == 1) {
            CloseObj("ZombieZhang");
            OpenObj("ZombieYouBai");
        }
        // Both checks run before the increment, so one press advances only one step. Presses after
        // the second only raise num.
        num++;
    }
    
}
