using UnityEngine;



/// <summary>
/// Empty component with no fields or methods, so attaching it adds only the MonoBehaviour itself.
/// </summary>
public class ItemTypes : MonoBehaviour
{


}

/// <summary>
/// Every item of the game; Knife first, as the player starts with it.
/// </summary>
public enum ItemType
{
	Knife,
	Axe,
	Wood,
	Stone,
	Meat
}
