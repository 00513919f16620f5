using UnityEngine;

/// <summary>
/// The stats of a food item, listed in ItemsSetup.foods.
/// </summary>
[System.Serializable]
public class FoodStats : ItemStats
{
}
