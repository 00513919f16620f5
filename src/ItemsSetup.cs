/*
 * Holds per-item settings from the inspector and serves them by item type: the scene's ItemsSetup,
 * reached through Instance, merges its weapon, food and other lists into one lookup table on first
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemStats
{
    public string itemName;
    public ItemType type;
    public ItemClass itemClass;
    public ItemUsingType usingType;
    public Sprite inventoryItemSprite;
    public Sprite worldItemSprite;
    public bool showCount = true;
}

// this class provides for a data-oriented method for setting items'names and icons, accessible from the game manager

public class ItemsSetup : MonoBehaviour {
    private static ItemsSetup _instance;
    public static ItemsSetup Instance
    {
        get
        {
            // Finds the scene's component on first use and caches it; if none exists it returns
            // null and searches again on the next call.
            if (_instance == null)
            {
                _instance = FindObjectOfType<ItemsSetup>();
            }
            return _instance;
        }
    }

    public ItemStats[] weapons;
    public FoodStats[] foods;
    public ItemStats[] others;
    public CraftingRecipe[] recipes;
    #region item dictionary
    private Dictionary<ItemType, ItemStats> _itemsDictionary = null; // id for easy search
    public Dictionary<ItemType, ItemStats> itemsDictionary {
        get {
            // Built once on first access from the three arrays, so later edits to them are not
            // reflected, and a type listed twice makes Add throw.
            if (_itemsDictionary == null)
            {
                _itemsDictionary = new Dictionary<ItemType, ItemStats>();
                foreach (var item in weapons)
                {
                    _itemsDictionary.Add(item.type, item);
                }
                foreach (var item in foods)
                {
                    _itemsDictionary.Add(item.type, item);
                }
                foreach (var item in others)
                {
                    _itemsDictionary.Add(item.type, item);
                }
            }
            return _itemsDictionary;
        }
    }
    #endregion
}
