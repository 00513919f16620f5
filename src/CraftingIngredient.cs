using UnityEngine;
// this class holds the type and count of a single ingredient in a recipe

[System.Serializable]
public class CraftingIngredient
{
    /// <summary>
    /// One entry per ingredient; count is how many of this type the recipe consumes.
    /// </summary>
    public ItemType type;
    public int count;
}
