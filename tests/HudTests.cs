/*
 * Checks HUD pieces: a stat bar's fill and text, the enemy bar's hiding delays, the weapon
 * trigger's offset from the player and where a new resource icon is placed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void AStatBarShowsItsValueAsFillAndText()
    {
        var go = new GameObject("Health");
        // The object stays inactive while the fields are set, since AddComponent enables a script
        // at once on an active object; SetActive(true) then runs the enabling with them in place.
        go.SetActive(false);
        var bar = go.AddComponent<StatBar>();
        bar.indicatorImage = go.AddComponent<Image>();
        bar.textIndicator = go.AddComponent<Text>();
        bar.barColor = new Color(1f, 0f, 0f);
        bar.pmax = 200f;
        go.SetActive(true);
        Assert.Equal(bar.barColor, bar.indicatorImage.color);
        bar.SetCurrent(50f);
        // 50 of 200 fills a quarter and shows 25 as a percent; later 300 clamps to 200 and -5 to
        // 0.
        Assert.True(bar.indicatorImage.fillAmount == 0.25f && bar.textIndicator.text == "25");
        bar.inPercent = false;
        bar.SetCurrent(300f);
        Assert.True(bar.indicatorImage.fillAmount == 1f && bar.textIndicator.text == "200");
        bar.isCurrentAndMax = true;
        bar.SetCurrent(-5f);
        Assert.True(bar.indicatorImage.fillAmount == 0f && bar.textIndicator.text == "0/200");
    }

    [Fact]
    public void TheEnemyBarHidesFourSecondsAfterAHitOrOneAtZero()
    {
        EnemyHealthBar.Instance.SetValue(0.5f);
        // After a hit the bar is still shown at 3.9 seconds and gone by 4.1; after a zero value
        // the cut lies between 0.9 and 1.1 seconds.
        Program.Command("wait 3.9");
        Assert.Equal(0.5f, Find<Image>("Bar").fillAmount);
        Program.Command("wait 0.2");
        Assert.Null(Find<Image>("Bar"));
        EnemyHealthBar.Instance.SetValue(0f);
        Program.Command("wait 0.9");
        Assert.NotNull(Find<Image>("Bar"));
        Program.Command("wait 0.2");
        Assert.Null(Find<Image>("Bar"));
    }

    [Fact]
    public void TheWeaponTriggerFollowsThePlayerAtItsOffset()
    {
        Game.playerTransform.position = new Vector3(3f, -2f, 0f);
        Host.Frame();
        Vector3 at = WeaponController.Instance.trigger.transform.position;
        Assert.Equal((3f, -1.5f), (at.x, at.y));
    }

    [Fact]
    public void AResourceIconIsCreatedOffScreenAndLinked()
    {
        var item = new GameObject("Berry").AddComponent<ResourceItem>();
        Game.CreateIcon(item);
        Assert.True(item.icon.item == item && item.icon.transform.parent == Game.resourceIconContainer);
        Assert.Equal(-2000f, item.icon.transform.localPosition.x);
    }
}
