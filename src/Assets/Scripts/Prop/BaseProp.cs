/*
 * Base for scene objects that react when an item is dropped on them: ItemGrid.OnPointerUp calls
 * PlayAction while UIGameManager.currentItemGrid still holds the dragged slot. The helpers forward
 * to UIGameManager, and the ConstainId methods test that slot's item id: Once takes the item away
 * and acts, Over first stops the game so no further drags start, and Repeat acts but leaves the
 * item in place.
 */
using System;
using System.Collections;
using UnityEngine;

public class BaseProp : MonoBehaviour
{
    protected virtual void Start()
    {
    }

    //道具拖到这个物体上
    public virtual void PlayAction()
    {
    }

    public GameObject GetObj(string name)
    {
        return UIGameManager.Instance.GetObj(name);
    }

    public void OpenObj(string name)
    {
        UIGameManager.Instance.OpenObj(name);
    }

    public void CloseObj(string name)
    {
        UIGameManager.Instance.CloseObj(name);
    }

    public void GameOver(string name = null)
    {
        UIGameManager.Instance.GameOver(name);
    }

    public void GameCompelete(string name = null)
    {
        UIGameManager.Instance.GameCompelete(name);
    }

    public void CloseImage(GameObject obj)
    {
        UIGameManager.Instance.CloseImage(obj.GetComponent<CanvasGroup>());
    }

    public void OpenImageRaycast(GameObject obj)
    {
        UIGameManager.Instance.OpenImageRaycast(obj);
    }

    public void CloseImageRaycast(GameObject obj)
    {
        UIGameManager.Instance.CloseImageRaycast(obj);
    }

    /// <summary>
    /// Waits only when started with StartCoroutine, then calls action.
    /// </summary>
    public IEnumerator Delety(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    public void TakeAway()
    {
        // Needs currentItemGrid to be set; the ConstainId helpers call it only after IsId has
        // checked that.
        UIGameManager.Instance.currentItemGrid.RemveItem();
    }

    private bool IsId(int id)
    {
        ItemGrid grid = UIGameManager.Instance.currentItemGrid;
        return grid != null && !grid.isEmpty && grid.GetItem().id == id;
    }

    public void ConstainIdOnce(int id, Action action)
    {
        if (IsId(id))
        {
            TakeAway();
            action();
        }
    }

    public void ConstainIdOver(int id, Action action)
    {
        if (IsId(id))
        {
            UIGameManager.Instance.isGameStart = false;
            TakeAway();
            action();
        }
    }

    public void ConstainIdRepeat(int id, Action action)
    {
        if (IsId(id))
        {
            action();
        }
    }
}
