// The start program: the host's part for the game's scripts. It builds the scene "game", runs the
// frame loop and turns typed commands into the clicks that the scene's buttons make.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Printed for an unknown command and after any failed one.
    /// </summary>
    public const string Help = "commands: wait S | fire | release | weapon TYPE | craft open | craft close | page N | recipe N | craft"
        + " | pause | resume | revive | replay | scene NAME | show";

    public static void Main()
    {
        Start();
        string line;
        // ReadLine returns null only at end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    // Loads the scene "game" and runs its first frame.
    public static void Start()
    {
        // The builder must be registered before LoadScene asks for it by name.
        SceneManager.builders["game"] = GameScene.Build;
        SceneManager.LoadScene("game");
        Host.Frame();
    }

    public static void Command(string line)
    {
        // RemoveEmptyEntries keeps doubled spaces from making empty words. A blank line gives no
        // words, so FirstOrDefault returns null and nothing happens.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                // InvariantCulture makes "wait 1.3" mean 1.3 seconds whatever the machine's
                // locale.
                case "wait": Host.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "fire": WeaponController.Instance.SetFire(true); break;
                case "release": WeaponController.Instance.SetFire(false); break;
                case "weapon": WeaponController.Instance.SelectWeapon(Enum.Parse<ItemType>(arg, true)); break;
                // These guarded cases must stay above the plain "craft", which takes any other
                // argument.
                case "craft" when arg == "open": GameScene.craftWindow.SetActive(true); break;
                case "craft" when arg == "close": GameScene.craftWindow.SetActive(false); break;
                case "page": Window().OpenPage(int.Parse(arg)); break;
                // Window() is called only for its closed-window check. N counts from 1, and an
                // index out of range lands in the catch.
                case "recipe": Window(); Object.FindObjectsOfType<RecipeItem>()[int.Parse(arg) - 1].OnClick(); break;
                case "craft": Window().Craft(); break;
                case "pause": GameController.Instance.SetPause(true); break;
                case "resume": GameController.Instance.SetPause(false); break;
                case "revive": GameController.Instance.RecurrectPlayer(); break;
                case "replay": GameController.Instance.ReplayAfterLose(); Host.Frame(); break;
                case "scene": GameController.Instance.GotoScene(arg); Host.Frame(); break;
                case "show": Show(); break;
                default: Console.WriteLine(Help); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            Console.WriteLine(Help);
        }
    }

    private static CraftWindow Window()
    {
        if (!GameScene.craftWindow.activeInHierarchy)
            throw new InvalidOperationException("The craft window is closed.");
        return CraftWindow.Instance;
    }

    // The screen as it stands, then the state of the player, the backpack, the weapon and the bots.
    private static void Show()
    {
        // Disabled components are left out, so only what is on screen prints.
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.enabled))
            Console.WriteLine("text " + text.name + ": " + text.text);
        foreach (Image image in Object.FindObjectsOfType<Image>().Where(i => i.enabled))
            Console.WriteLine("image " + image.name + ": " + (image.sprite ? image.sprite.name : "none") + ", fill " + image.fillAmount.ToString("0.00"));
        PlayerData p = GameController.Instance.playerData;
        Console.WriteLine("game: " + GameController.Instance.gameState + ", health " + p.healthCurrent + "/" + p.healthMax + ", fullness "
            + p.fullnessCurrent + "/" + p.fullnessMax + ", experience " + p.experience + ", coins " + p.scores);
        Console.WriteLine("backpack: " + string.Join(", ", InventoryBackpack.Instance.itemsDictionary.Values.Select(i => i.itemID + " x" + i.count)));
        Weapon weapon = WeaponController.Instance.currentWeapon;
        Console.WriteLine("weapon: " + weapon.itemType + ", durability " + weapon.durability.ToString("0.00"));
        foreach (BotController bot in Object.FindObjectsOfType<BotController>())
            Console.WriteLine("bot " + bot.name + ": " + bot.state + ", distance " + (bot.transform.position - p.transform.position).magnitude.ToString("0.0"));
    }
}
