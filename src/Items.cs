/*
 * Pairs an item type with a count, serialized so Unity can show it.
 */
using UnityEngine;
[System.Serializable]
public class Items
{
    public ItemType itemID;
    public int count;
}
