/*
 * Per-level tip record; GameManager matches Level against a level number to read the tip, strategy
 * or sprite.
 */
using UnityEngine;

[System.Serializable]
public class TipData
{
    public int id;
    public int Level; //提示的级别
    public string tip; // 提示
    public string strategy;//攻略
    public string strategyImageName;
    public Sprite sprite;
}
