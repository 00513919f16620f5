using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One recipe line of the craft window.
/// </summary>
public class RecipeItem : MonoBehaviour
{
    [HideInInspector]
    public CraftingRecipe craftingRecipe;

    public Text itemName;
    public Image itemIcon;
    public Image background;

    // Click on the line.
    public void OnClick()
    {
        CraftWindow.Instance.OpenRecipe(craftingRecipe);
    }
}
