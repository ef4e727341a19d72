/*
 * Marks a pickable scene object with its item id.
 */
using UnityEngine;

//场景里可以拿到的道具
public class Prop : MonoBehaviour
{
    public int id;
}
