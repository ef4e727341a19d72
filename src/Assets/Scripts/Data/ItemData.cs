/*
 * Serializable record of one item: its id, name, image name and sprite.
 */
using UnityEngine;

[System.Serializable]
public class ItemData
{
    public int id;
    public string itemName;
    public string itemImageName;
    public Sprite sprite;
}
