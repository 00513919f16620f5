/*
 * Runs bots and the spawn point in the SceneTest scene, advancing time by single frames or by wait
 * commands, and checks how bots switch between calm and active, chase, attack and flee, and how
 * spawning keeps its limits. A single Host.Frame is used where a change must show up at once.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using State = BotController.BotState;
using Type = BotController.BotAggressiveness;

public class BotTests : SceneTest
{
    [Fact]
    public void ACalmBotWandersUntilThePlayerComesNearThenChasesAlongAnAxis()
    {
        // A deactivated object drops out of GameObject.Live, so the spawn point gets no Update and
        // only the bots the test places are present.
        point.gameObject.SetActive(false);
        BotController bot = Bot(0f, -40f);
        Program.Command("wait 10");
        Assert.Equal(State.Calm, bot.state);
        Assert.NotEqual(40f, Distance(bot));
        // One frame after the bot is moved to 10 units off, it must already be active.
        bot.transform.position = new Vector3(0f, -10f, 0f);
        Host.Frame();
        Assert.Equal(State.Active, bot.state);
        Program.Command("wait 1");
        // From 10 units away, a distance of 5 to 7 after one second shows that it closed in.
        Assert.InRange(Distance(bot), 5f, 7f);
    }

    [Fact]
    public void ABotInReachAttacksEveryAttackTimeAndCalmsDownWhenThePlayerIsFar()
    {
        point.gameObject.SetActive(false);
        BotController bot = Bot(0f, 1.5f);
        Program.Command("wait 3.1");
        // After 3.1 seconds health stands at 70 and exactly three attack triggers were set, so a
        // change to the attack time or the damage shows here.
        Assert.Equal(70f, Player.healthCurrent);
        Assert.Equal(3, bot.botAnimator.triggers.FindAll(t => t == "attack").Count);
        Game.playerTransform.position = new Vector3(0f, 100f, 0f);
        Host.Frame();
        Assert.Equal(State.Calm, bot.state);
    }

    [Fact]
    public void ACalmBotTurnsOnTheHitterAndAWeakOneFlees()
    {
        point.gameObject.SetActive(false);
        BotController calm = Bot(0f, -6f, Type.Calm);
        BotController weak = Bot(6f, 0f, Type.Weak);
        Program.Command("wait 1");
        Assert.True(calm.state == State.Calm && weak.state == State.Calm);
        // No frame runs between the hits and the checks, so each bot's switch of type and state
        // has to happen within Hit itself.
        calm.GetComponent<ResourceContainer>().Hit(1f);
        weak.GetComponent<ResourceContainer>().Hit(1f);
        Assert.True(calm.activeType == Type.Aggressive && calm.state == State.Active);
        Assert.True(weak.activeType == Type.Flee && weak.state == State.Active);
        Assert.Equal("wolf hit", weak.GetComponent<AudioSource>().clip.name);
        float far = Distance(weak);
        Program.Command("wait 1");
        // Over one second the weak bot gains more than 2 units of distance, while the calm one
        // closes from 6 to under 3.
        Assert.True(Distance(weak) > far + 2f && Distance(calm) < 3f);
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(4, 1)]
    public void SpawningStopsAtThePointOrSceneLimitAndGoesOnAfterBotsDie(int pointLimit, int sceneLimit)
    {
        point.timer = 0.5f;
        point.randomInstancePercent = 100;
        point.maxBotsInSpawnPoint = pointLimit;
        BotSpawnPoint.maxBotsInScene = sceneLimit;
        try
        {
            Program.Command("wait 6");
            BotController[] bots = Object.FindObjectsOfType<BotController>();
            Assert.Single(bots);
            Object.Destroy(bots[0].gameObject);
            Program.Command("wait 6");
            Assert.Single(Object.FindObjectsOfType<BotController>());
        }
        finally
        {
            // maxBotsInScene is static and outlives the test, so it is put back even when an
            // assertion fails.
            BotSpawnPoint.maxBotsInScene = 10;
        }
    }

    [Fact]
    public void BotsSpawnOnlyWithinTheDistanceBandAndByWeight()
    {
        point.timer = 0.5f;
        point.randomInstancePercent = 100;
        Game.playerTransform.position = new Vector3(0f, -25f, 0f);
        Program.Command("wait 5");
        Game.playerTransform.position = new Vector3(0f, 25f, 0f);
        Program.Command("wait 5");
        // Neither position, 25 units below or 25 above, lets a bot appear.
        Assert.Empty(Object.FindObjectsOfType<BotController>());

        point.botAnimals = new[] { point.botAnimals[0], Game.resourceIcon };
        point.p = new[] { 0, 100 };
        Game.playerTransform.position = Vector3.zero;
        Program.Command("wait 5");
        Assert.Empty(Object.FindObjectsOfType<BotController>());
        Assert.NotEmpty(Object.FindObjectsOfType<ResourceIcon>());
    }
}
