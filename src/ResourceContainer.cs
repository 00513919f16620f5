using UnityEngine;

/// <summary>
/// Something the player hits for what it holds: a bot, a tree or a stone.
/// </summary>
public class ResourceContainer : MonoBehaviour
{
    public float health = 10f;
    public float armorA;
    public float armorW;
    public float armorS;
    public Items[] items;

    private float healthMax;

    void Awake()
    {
        healthMax = health;
    }

    // Returns true when the hit destroys the container; its items go to the backpack.
    public bool Hit(float damage)
    {
        health -= damage;
        EnemyHealthBar.Instance.SetValue(health / healthMax);

        BotController bot = GetComponent<BotController>();
        if (bot)
            bot.ChangeHealth(-damage);

        if (health > 0)
            return false;

        if (bot)
            bot.Death();
        foreach (Items item in items)
        {
            InventoryBackpack.Instance.AddItem(item.itemID, item.count, false);
        }
        Destroy(gameObject);
        return true;
    }
}
