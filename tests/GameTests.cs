/*
 * Checks the game controller across start, pause, losing, revival, replay, winning, music fading
 * and the interval ad, reading the results from sound sources, screens, PlayerPrefs and the lines
 * the game prints, as counted by Printed.
 */
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void StartPlaysWithTheKnifeAndShowsTheAdThatAReplayLeft()
    {
        // A stored showAds value makes Start show that ad once and then delete the key.
        PlayerPrefs.SetString("showAds", "missiontrigger1");
        Program.Start();
        Assert.Equal(GameController.GameState.Play, Game.gameState);
        Assert.True(Game.soundAmbient.isPlaying && Game.soundBattle.isPlaying && !Game.soundMenu.isPlaying);
        Assert.True(Game.joy.GetComponent<Canvas>().enabled && Game.joystickImage.enabled);
        Assert.Equal(1, Backpack[ItemType.Knife].count);
        Assert.True(Held.itemType == ItemType.Knife && Held.selected && Held.weaponObject.activeSelf);
        Assert.Equal(1, Printed("[ad] missiontrigger1"));
        Assert.False(PlayerPrefs.HasKey("showAds"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeGoesOn()
    {
        Program.Command("pause");
        Assert.True(Time.timeScale == 0f && Game.gameState == GameController.GameState.Pause);
        Assert.True(Game.soundMenu.isPlaying && !Game.soundAmbient.isPlaying && !Game.soundBattle.isPlaying);
        Assert.False(Game.joy.GetComponent<Canvas>().enabled || Game.joystickImage.enabled);
        Program.Command("resume");
        Assert.True(Time.timeScale == 1f && Game.gameState == GameController.GameState.Play);
        Assert.True(!Game.soundMenu.isPlaying && Game.soundAmbient.isPlaying && Game.joystickImage.enabled);
    }

    [Fact]
    public void ABotKillsThePlayerWhoRevivesAndReplays()
    {
        Player.healthCurrent = 10f;
        Program.Command("wait 20");
        Assert.Equal(1, Printed("[ad] lose"));
        Assert.Equal(1, Printed("[analytics] Lose Level 1"));
        Assert.True(Game.gameState == GameController.GameState.Pause && Game.screenLose.activeSelf && !Game.screenGame.activeSelf);

        // Fullness is lowered first so that the check proves revival refills it as well as health.
        Player.fullnessCurrent = 20f;
        Program.Command("revive");
        Assert.True(Player.healthCurrent == Player.healthMax && Player.fullnessCurrent == Player.fullnessMax);
        Assert.True(Game.gameState == GameController.GameState.Play && Game.screenGame.activeSelf && !Game.screenLose.activeSelf);
        Assert.Equal(1, Printed("[analytics] Use Ressurection"));

        GameController before = Game;
        Program.Command("replay");
        // The replaced controller was destroyed, and a destroyed Object compares equal to null,
        // while Game now gives a new one.
        Assert.True(before == null && Game != null);
        Assert.Equal(1, Printed("[ad] missiontrigger1"));
        Assert.Equal(100f, Player.healthCurrent);
    }

    [Fact]
    public void OnlyTheHitThatTakesHealthToZeroLoses()
    {
        // Starting from 100, 60 leaves 40 and the next 40 reaches zero, giving the one lose; the
        // 10 after that, already at zero, gives no second one.
        Player.Hit(60f, "Enemy");
        Assert.Equal(0, Printed("[ad] lose"));
        Player.Hit(40f, "Enemy");
        Player.Hit(10f, "Enemy");
        Assert.Equal(1, Printed("[ad] lose"));
        Game.RecurrectPlayer();
        // After revival a hit of 200 overshoots zero and still loses exactly once more.
        Player.Hit(200f, "Enemy");
        Assert.Equal(2, Printed("[ad] lose"));
    }

    [Fact]
    public void WinShowsTheAd()
    {
        Game.Win();
        Assert.Equal(1, Printed("[ad] win"));
    }

    [Fact]
    public void MusicFadesFromBattleToAmbientAfterAHit()
    {
        Host.Frame();
        Assert.True(Game.soundAmbient.volume == 1f && Game.soundBattle.volume == 0f);
        // Each check follows a single frame, so the volumes come from the time since the last hit
        // and not from a ramp over frames: 17 seconds gives an even mix, a hit now gives battle
        // music only.
        Player.lastHitTime = Time.time - 17f;
        Host.Frame();
        Assert.Equal(0.5f, Game.soundAmbient.volume, 2);
        Assert.Equal(0.5f, Game.soundBattle.volume, 2);
        Player.lastHitTime = Time.time;
        Host.Frame();
        Assert.True(Game.soundAmbient.volume == 0f && Game.soundBattle.volume == 1f);
    }

    [Fact]
    public void TheIntervalAdComesEvery180SecondsUnlessHitWithin10()
    {
        point.gameObject.SetActive(false);
        Program.Command("wait 180");
        Assert.Equal(1, Printed("[ad] interval"));
        Program.Command("wait 175");
        // The next interval ad is due at 360 seconds; the hit at 355 lies within 10 seconds of it,
        // so the count stays at 1 after 365.
        Player.lastHitTime = Time.time;
        Program.Command("wait 10");
        Assert.Equal(1, Printed("[ad] interval"));
    }

    [Fact]
    public void LevelBalanceLineShowsEachField()
    {
        var level = new LevelBalance { index = 2, speed = 1.5f, time = 30, score = 400 };
        Assert.Equal("<color=green>Level</color> index:<color=yellow>2</color> speed:<color=yellow>1.5</color> time:<color=yellow>30</color> score:<color=yellow>400</color>", level.ToString());
    }
}
