using UnityEngine;

/// <summary>
/// The player's health, fullness, experience and coins.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public float healthCurrent = 100f;
    public float healthMax = 100f;
    public float fullnessCurrent = 100f;
    public float fullnessMax = 100f;
    public int experience;
    public int scores;

    // Time of the last hit; a player not yet hit is not in battle.
    [HideInInspector]
    public float lastHitTime = float.MinValue;

    public void AddExperience(int value)
    {
        experience += value;
    }

    // The hit that takes health from above 0 to 0 or below loses the game.
    public void Hit(float damage, string from)
    {
        bool alive = healthCurrent > 0;
        healthCurrent -= damage;
        lastHitTime = Time.time;

        if (alive && healthCurrent <= 0)
        {
            GameController.Instance.Lose();
        }
    }
}
