using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start program does, with fixed rolls, and reads what it printed.
public abstract class SceneTest : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Console.SetOut(output);
        Random.InitState(1);
        Program.Start();
        point = Object.FindObjectOfType<BotSpawnPoint>();
    }

    // The scene's spawn point, found while active.
    protected readonly BotSpawnPoint point;

    public void Dispose() { Console.SetOut(console); }

    protected int Printed(string line) { return Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count; }

    protected static GameController Game { get { return GameController.Instance; } }
    protected static PlayerData Player { get { return Game.playerData; } }
    protected static Dictionary<ItemType, Items> Backpack { get { return InventoryBackpack.Instance.itemsDictionary; } }
    protected static Weapon Held { get { return WeaponController.Instance.currentWeapon; } }

    protected static T Find<T>(string name) where T : Component { return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name); }
    protected static string[] Texts(string name) { return Object.FindObjectsOfType<Text>().Where(t => t.name == name).Select(t => t.text).ToArray(); }

    // A bot of the spawn point's kind, after its first frame.
    protected BotController Bot(float x, float y, BotController.BotAggressiveness type = BotController.BotAggressiveness.Aggressive)
    {
        var bot = Object.Instantiate(point.botAnimals[0], new Vector3(x, y, 0f), Quaternion.identity).GetComponent<BotController>();
        bot.activeType = type;
        Host.Frame();
        return bot;
    }

    protected static float Distance(Component c) { return (c.transform.position - Game.playerTransform.position).magnitude; }
}
