using UnityEngine;

/// <summary>
/// One value per craft window bookmark page, in page order: Weapons is page 0, Tools page 1.
/// </summary>
public enum RecipeList {
	Weapons,
	Tools
}
