using UnityEngine;

/// <summary>
/// How an item is used.
/// </summary>
public enum ItemUsingType {
	None,
	Equip,
	Eat
}
