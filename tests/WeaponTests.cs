/*
 * Tests weapon use by driving the started game through Program.Command, then stepping frames with
 * Host.Frame or "wait" and checking scene objects, the backpack, on-screen texts and printed
 * lines. The constructor deactivates the spawn point before each test, so any bot in a test is one
 * placed with Bot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : SceneTest
{
    public WeaponTests() { point.gameObject.SetActive(false); }

    private static ResourceContainer Container(string name) { return Find<ResourceContainer>(name); }

    [Fact]
    public void FireHitsAllInReachOncePerActionTimeAndWearsTheWeapon()
    {
        Program.Command("fire");
        Program.Command("wait 2.5");
        Program.Command("release");
        // Counts "action" triggers on the animator to get how many swings happened between fire
        // and release.
        Assert.Equal(3, WeaponController.Instance.actionAnimator.triggers.Count(t => t == "action"));
        Assert.Null(Container("Tree"));
        Assert.Equal(3, Backpack[ItemType.Wood].count);
        Assert.Contains("Wood +3", Texts("Text"));
        Assert.Equal(2.5f, Container("Stone").health);
        // After the tree is destroyed, the stone must be the only object left in the weapon
        // trigger's list.
        Assert.Equal(new[] { Container("Stone") }, WeaponController.Instance.trigger.objects);
        AudioSource sound = Held.GetComponent<AudioSource>();
        Assert.True(sound.clip == Held.soundAction && sound.isPlaying);
        Assert.Equal(0.94f, Held.durability, 4);
        Assert.Equal(0.94f, WeaponController.Instance.durabilityBar.fillAmount, 4);
    }

    [Fact]
    public void ArmourTakesItsShareOfTheDamage()
    {
        Held.damageCoefW = Held.damageCoefS = 0f;
        Container("Stone").armorA = 0.4f;
        Program.Command("fire");
        // One frame after fire is enough for the first hit to land.
        Host.Frame();
        Assert.Equal(4f, Container("Stone").health, 4);
        Assert.Equal(15f, Container("Tree").health);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AWornOutWeaponLeavesTheBackpackAndTheKnifeComesBackWhenNoCopyRemains(int axes)
    {
        InventoryBackpack.Instance.AddItem(ItemType.Axe, axes, true);
        Program.Command("weapon axe");
        Assert.True(Held.itemType == ItemType.Axe && Held.weaponObject.activeSelf);
        Held.durability = 0.1f;
        Program.Command("fire");
        Host.Frame();
        Assert.Contains("Axe is broken", Texts("Text"));
        Assert.Equal(axes == 1 ? ItemType.Knife : ItemType.Axe, Held.itemType);
        // A missing Axe entry reads as zero, so this passes whether the emptied entry is removed
        // or kept at count zero.
        Assert.Equal(axes - 1, Backpack.TryGetValue(ItemType.Axe, out Items left) ? left.count : 0);
    }

    [Fact]
    public void KillingABotGivesItsMeatExperienceAndCoins()
    {
        BotController bot = Bot(0f, 1.5f);
        Program.Command("fire");
        Host.Frame();
        Assert.Equal(0.5f, Find<Image>("Bar").fillAmount);
        Program.Command("wait 1.1");
        // Uses the engine's overloaded equality, under which a destroyed component compares equal
        // to null.
        Assert.True(bot == null);
        Assert.Equal(1, Printed("Wolf(Clone) death"));
        Assert.Equal("wolf death", Object.FindObjectOfType<SoundClip>().GetComponent<AudioSource>().clip.name);
        Assert.Equal(50, Player.experience);
        Assert.Equal(new[] { "10" }, Texts("Coins"));
        Assert.Equal(1, Backpack[ItemType.Meat].count);
        Assert.Contains("Meat +1", Texts("Text"));
        // The destroyed bot must leave no null entry in the trigger's list.
        Assert.DoesNotContain(null, WeaponController.Instance.trigger.objects);
    }
}
