/*
 * Drives the crafting window and the backpack by commands and direct calls, then reads back sprite
 * names and texts of UI objects found by name. As the counts show, the Axe recipe takes 2 Wood and
 * 1 Stone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class CraftTests : SceneTest
{
    /// <summary>
    /// Find gives null for a missing Image, so this throws a NullReferenceException rather than
    /// returning a name.
    /// </summary>
    private static string Sprite(string image) { return Find<Image>(image).sprite.name; }

    [Fact]
    public void TheWindowShowsPagesAndRecipes()
    {
        Program.Command("craft open");
        Assert.Equal(new[] { "bookmark selected", "bookmark" }, new[] { Sprite("Bookmark0"), Sprite("Bookmark1") });
        Assert.Equal(new[] { "Axe" }, Texts("Name"));
        Assert.True(Sprite("Axe") == "recipe not craftable" && Object.FindObjectOfType<RecipeItem>().itemIcon.sprite.name == "Axe");
        Assert.Equal(new[] { "Axe" }, Texts("ResultName"));
        Assert.Equal(new[] { "0/2", "0/1" }, Texts("Count"));
        Assert.Equal("craft button off", Sprite("CraftButton"));

        Program.Command("page 1");
        Assert.Equal(new[] { "bookmark", "bookmark selected" }, new[] { Sprite("Bookmark0"), Sprite("Bookmark1") });
        Assert.Equal(new[] { "Knife" }, Texts("Name"));
        Program.Command("recipe 1");
        Assert.Equal(new[] { "Knife" }, Texts("ResultName"));
        Assert.Equal(new[] { "0/1" }, Texts("Count"));
    }

    [Fact]
    public void CraftingTakesASecondOfWorkThenMakesTheItem()
    {
        InventoryBackpack.Instance.AddItem(ItemType.Wood, 3, true);
        InventoryBackpack.Instance.AddItem(ItemType.Stone, 1, true);
        Program.Command("craft open");
        Assert.Equal("recipe craftable", Sprite("Axe"));
        Program.Command("craft");
        // Crafting drops timeScale to 0.01 while the work runs; the 1.3 seconds of waiting must
        // still see it finish and time restored.
        Assert.True(Time.timeScale == 0.01f && Game.cooldown.activeSelf);
        Program.Command("wait 1.3");
        Assert.True(Time.timeScale == 1f && !Game.cooldown.activeSelf);
        // 3 Wood less 2 leaves 1, and 1 Stone less 1 leaves none, so the Stone entry is gone
        // rather than kept at zero.
        Assert.Equal(1, Backpack[ItemType.Axe].count);
        Assert.Equal(1, Backpack[ItemType.Wood].count);
        Assert.False(Backpack.ContainsKey(ItemType.Stone));
        Assert.Equal(new[] { "1/2", "0/1" }, Texts("Count"));
        Assert.Equal("recipe not craftable", Sprite("Axe"));
        Assert.Equal(5, Player.experience);
        Assert.Equal(1, Printed("[analytics] Craft Item: Axe"));
        Assert.Contains("Axe +1", Texts("Text"));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 0)]
    public void CraftIsRefusedWhenAnIngredientIsShortOrAbsent(int wood, int stone)
    {
        InventoryBackpack.Instance.AddItem(ItemType.Wood, wood, true);
        // Stone is left out rather than added as 0, so the absent case is a missing backpack
        // entry.
        if (stone > 0)
            InventoryBackpack.Instance.AddItem(ItemType.Stone, stone, true);
        Program.Command("craft open");
        Assert.Equal("craft button off", Sprite("CraftButton"));
        Program.Command("craft");
        Program.Command("wait 2");
        Assert.Equal(0, Printed("workStart"));
        Assert.False(Backpack.ContainsKey(ItemType.Axe));
        Assert.Equal(wood, Backpack[ItemType.Wood].count);
    }

    [Fact]
    public void TheBackpackStacksItemsAndDropsAStackAtZero()
    {
        InventoryBackpack.Instance.AddItem(ItemType.Wood, 2, false);
        InventoryBackpack.Instance.AddItem(ItemType.Wood, 3, true);
        Assert.Equal(5, Backpack[ItemType.Wood].count);
        // Only the first add, of 2, shows a notification; the add passed true puts in its 3
        // without one.
        Assert.Equal(new[] { "Wood +2" }, Texts("Text"));
        Assert.Equal("Wood", Find<Image>("Icon").sprite.name);
        InventoryBackpack.Instance.RemoveItem(ItemType.Wood, 4);
        Assert.Equal(1, Backpack[ItemType.Wood].count);
        // Without a count the call empties the remaining stack of 1, and the key is removed.
        InventoryBackpack.Instance.RemoveItem(ItemType.Wood);
        Assert.False(Backpack.ContainsKey(ItemType.Wood));
        Program.Command("wait 4");
        // After 4 seconds the notification text is gone.
        Assert.Empty(Texts("Text"));
    }
}
