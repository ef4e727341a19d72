/*
 * Keeps one callback to run the next time the panel is hidden; OnDisable clears it before calling,
 * so it runs at most once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//获得道具的提示面板
public class TipPanel : MonoBehaviour
{
    public Image itemImage;
    private Action action;

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void ChangeItemImage(Sprite sprite)
    {
        itemImage.sprite = sprite;
    }

    public void RegistAction(Action mBack)
    {
        action = mBack;
    }

    void OnDisable()
    {
        Action mBack = action;
        action = null;
        if (mBack != null)
        {
            mBack();
        }
    }
}
