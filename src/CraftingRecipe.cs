using UnityEngine;
// this script holds a crafting recipe

[System.Serializable]
public class CraftingRecipe
{
    public string name;
    public RecipeList recList;
    public ItemType result;
    public CraftingIngredient[] ingredients; // list of items needed to craft this item
    /// <summary>
    /// Item types the recipe also requires, kept apart from the counted ingredients.
    /// </summary>
    public ItemType[] needItems;
    public int LvlNeed;
}
