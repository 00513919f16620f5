using System.Collections.Generic;
using UnityEngine;

public class InventoryBackpack : MonoBehaviour
{
    private static InventoryBackpack _instance;

    public static InventoryBackpack Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryBackpack>();
            }
            return _instance;
        }
    }

    // Stacks by item type; made with the object, before any Start runs.
    public Dictionary<ItemType, Items> itemsDictionary = new Dictionary<ItemType, Items>();

    // Unless silent, the gain is written into the loot journal.
    public void AddItem(ItemType type, int count, bool silent)
    {
        if (!itemsDictionary.ContainsKey(type))
        {
            itemsDictionary.Add(type, new Items { itemID = type });
        }
        itemsDictionary[type].count += count;

        if (!silent)
        {
            LootJournal.Instance.AddText(type.ToString() + " +" + count, ItemsSetup.Instance.itemsDictionary[type].inventoryItemSprite);
        }
    }

    // A stack that reaches 0 leaves the backpack.
    public void RemoveItem(ItemType type, int count = 1)
    {
        if (!itemsDictionary.ContainsKey(type))
            return;

        itemsDictionary[type].count -= count;
        if (itemsDictionary[type].count <= 0)
        {
            itemsDictionary.Remove(type);
        }
    }
}
