/*
 * One level panel. Init snapshots every descendant, hidden ones included, so GetObj, OpenObj and
 * CloseObj find objects by name even while hidden, but only those present at Init, and the first
 * match wins on duplicate names. Init also picks the first BGMove below, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public enum LevelType
{
    Cut,
    TwoMove,
    ThreeMove
}

//一关的面板
public class Scene : MonoBehaviour
{
    public LevelType levelType;
    public Vector3[] movePos;
    public GameObject bg;
    public GameObject[] players;
    public int num;
    [HideInInspector]
    public BGMove bgMove;
    private List<GameObject> objs = new List<GameObject>();

    public void Init()
    {
        objs.Clear();
        foreach (var item in GetComponentsInChildren<Transform>(true))
        {
            objs.Add(item.gameObject);
        }
        BGMove[] moves = GetComponentsInChildren<BGMove>(true);
        bgMove = moves.Length > 0 ? moves[0] : null;
    }

    /// <summary>
    /// Until Init runs, objs is empty and this returns null.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (var item in objs)
        {
            if (item.name == name)
            {
                return item;
            }
        }
        return null;
    }

    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    public GameObject GetBg()
    {
        return bg;
    }

    public void HidePlayer()
    {
        foreach (var item in players)
        {
            item.SetActive(false);
        }
    }
}
