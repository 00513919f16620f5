// The scene "game" as its scene file would hold it: objects, components and references, with the
// scripts' fields set as Unity's inspector would. Art and sound are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene "game" in one call. Objects reference each other directly, so a field is only
/// set once its target exists.
/// </summary>
public static class GameScene
{
    // The craft window, closed at start; the craft command opens it.
    public static GameObject craftWindow;

    public static void Build()
    {
        var player = new GameObject("Player");
        var playerData = player.AddComponent<PlayerData>();
        new GameObject("InventoryBackpack", typeof(InventoryBackpack));
        new GameObject("BattleSoundController", typeof(BattleSoundController));
        new GameObject("AdsCounter", typeof(AdsCounter));

        var canvas = new GameObject("Canvas", typeof(Canvas));
        GameObject screenGame = Child("ScreenGame", canvas);
        GameObject screenPause = Child("ScreenPause", canvas);
        Label("PauseTitle", screenPause, "Pause");
        // Only the game screen starts active. The pause and lose screens start hidden.
        screenPause.SetActive(false);
        GameObject screenLose = Child("ScreenLose", canvas);
        Label("LoseTitle", screenLose, "You lose");
        screenLose.SetActive(false);

        var gc = new GameObject("GameController").AddComponent<GameController>();
        gc.playerTransform = player.transform;
        gc.playerData = playerData;
        gc.screenGame = screenGame;
        gc.screenPause = screenPause;
        gc.screenLose = screenLose;
        gc.marketWindow = Child("MarketWindow", screenGame).AddComponent<MarketWindow>();
        gc.marketWindow.coinsText = Label("Coins", gc.marketWindow.gameObject, "0");
        // The cooldown and its arrow start hidden. The craft test expects the cooldown to show
        // only while work is under way.
        gc.cooldown = Picture("Cooldown", screenGame, "cooldown").gameObject;
        gc.cooldown.SetActive(false);
        gc.cooldownArrow = Child("CooldownArrow", screenGame, typeof(RectTransform));
        gc.cooldownArrow.SetActive(false);
        gc.resourceIconContainer = Child("ResourceIcons", screenGame).transform;
        // The joystick carries a Canvas of its own as well as the scene's main one.
        gc.joy = Child("Joystick", screenGame, typeof(Canvas));
        gc.joystickImage = Picture("JoystickImage", gc.joy, "joystick");
        gc.soundAmbient = Music(gc, "ambient");
        gc.soundBattle = Music(gc, "battle");
        gc.soundMenu = Music(gc, "menu");
        // Prefabs are templates, not parented to the canvas. Only copies made by Instantiate take
        // part in the scene.
        gc.resourceIcon = Prefab("ResourceIcon", typeof(ResourceIcon));
        gc.soundClip = Prefab("SoundClip", typeof(AudioSource), typeof(SoundClip));

        var bar = Child("EnemyHealthBar", screenGame).AddComponent<EnemyHealthBar>();
        GameObject content = Child("Content", bar.gameObject);
        // EnemyHealthBar keeps content and bar in non-public fields, so they are set by name.
        Set(bar, "content", content);
        Set(bar, "bar", Picture("Bar", content, "enemy health"));

        var journal = Child("LootJournal", screenGame).AddComponent<LootJournal>();
        journal.container = Child("Lines", journal.gameObject).transform;
        // The journal copies this line once per message, then fills its icon and text.
        var line = Prefab("LootJournalItem", typeof(LootJournalItem)).GetComponent<LootJournalItem>();
        line.imag = Picture("Icon", line.gameObject, null);
        line.text = Label("Text", line.gameObject, "");
        journal.lootJournalItem = line.gameObject;

        var setup = new GameObject("ItemsSetup").AddComponent<ItemsSetup>();
        setup.weapons = new[] { Item<ItemStats>("Knife", ItemType.Knife, ItemClass.Weapon), Item<ItemStats>("Axe", ItemType.Axe, ItemClass.Weapon) };
        setup.foods = new[] { Item<FoodStats>("Meat", ItemType.Meat, ItemClass.Food) };
        setup.others = new[] { Item<ItemStats>("Wood", ItemType.Wood, ItemClass.Others), Item<ItemStats>("Stone", ItemType.Stone, ItemClass.Others) };
        // Axe needs 2 Wood and 1 Stone; Knife needs 1 Stone. The craft tests count against these
        // numbers.
        setup.recipes = new[]
        {
            new CraftingRecipe { name = "Axe", recList = RecipeList.Weapons, result = ItemType.Axe, ingredients = new[] { Need(ItemType.Wood, 2), Need(ItemType.Stone, 1) } },
            new CraftingRecipe { name = "Knife", recList = RecipeList.Tools, result = ItemType.Knife, ingredients = new[] { Need(ItemType.Stone, 1) } }
        };

        BuildCraftWindow(canvas);

        var wc = new GameObject("WeaponController").AddComponent<WeaponController>();
        wc.actionAnimator = Child("Hands", player, typeof(Animator)).GetComponent<Animator>();
        wc.durabilityBar = Picture("DurabilityBar", screenGame, "durability");
        // Arguments after the type are coefA, coefW, coefS, then the durability lost
        // (durabilityDif).
        wc.weapons = new Weapon[] { AddWeapon(wc, ItemType.Knife, 1f, 0.5f, 0.25f, 0.02f), AddWeapon(wc, ItemType.Axe, 1.5f, 2f, 0.5f, 0.1f) };
        var trigger = new GameObject("WeaponTrigger", typeof(WeaponTrigger), typeof(Collider), typeof(Jointed));
        trigger.transform.position = new Vector3(0f, 0.5f, 0f);
        trigger.GetComponent<Collider>().isTrigger = true;
        // Reach 2.5 sets how far the trigger reaches from its spot 0.5 above the origin.
        trigger.GetComponent<Collider>().reach = 2.5f;
        // Jointed makes the trigger follow the player.
        trigger.GetComponent<Jointed>().target = player.transform;
        wc.trigger = trigger.GetComponent<WeaponTrigger>();

        // The tree has armorA 1, armorW 0, armorS 1 and yields 3 Wood. The stone swaps W and S and
        // yields 2 Stone.
        Container(new GameObject("Tree"), 15f, 1f, 0f, 1f, ItemType.Wood, 3).transform.position = new Vector3(1.5f, 1f, 0f);
        Container(new GameObject("Stone"), 10f, 1f, 1f, 0f, ItemType.Stone, 2).transform.position = new Vector3(-1.5f, 1f, 0f);

        // The wolf is a prefab, so only the spawn point and the tests bring wolves into play.
        GameObject wolf = Prefab("Wolf", typeof(AudioSource), typeof(Animator));
        var bot = wolf.AddComponent<BotController>();
        bot.botAnimator = wolf.GetComponent<Animator>();
        bot.money = 10;
        bot.distanceToActive = 25f;
        bot.distanceToAttack = 2f;
        bot.damage = 10f;
        // Get searches only non-public fields, and Set throws if the returned value is null. The
        // fields must stay private and be filled before this runs.
        Set(Get(bot, "soundAttack"), "clip", Clip("wolf attack", 0.5f));
        Set(Get(bot, "soundGetHit"), "clip", Clip("wolf hit", 0.5f));
        Set(Get(bot, "soundDeath"), "clip", Clip("wolf death", 2f));
        // A dead wolf is a container with 20 health that yields 1 Meat.
        Container(wolf, 20f, 0f, 1f, 1f, ItemType.Meat, 1);

        var point = new GameObject("BotSpawnPoint", typeof(MeshRenderer), typeof(MeshFilter)).AddComponent<BotSpawnPoint>();
        // The spawn band is 10 to 40 from the point. A player at (0, -25) is 5 away, at (0, 25) 45
        // away: both outside.
        point.transform.position = new Vector3(0f, -20f, 0f);
        point.minInstanceDistance = 10f;
        point.maxInstanceDistance = 40f;
        point.botAnimals = new[] { wolf };
        // Spawn weights, one per entry of botAnimals, in the same order.
        point.p = new[] { 100 };
    }

    private static void BuildCraftWindow(GameObject canvas)
    {
        craftWindow = Child("CraftWindow", canvas);
        var window = craftWindow.AddComponent<CraftWindow>();
        // BookmarkItem is a private nested type. Renaming it makes GetNestedType return null and
        // the next call throw.
        Type bookmarkType = typeof(CraftWindow).GetNestedType("BookmarkItem", BindingFlags.NonPublic);
        Array bookmarks = Array.CreateInstance(bookmarkType, 2);
        // Titles pair with bookmarks by index. The tests expect page 1 to list the Tools recipe.
        string[] titles = { "Weapons", "Tools" };
        for (int i = 0; i < bookmarks.Length; i++)
        {
            object bookmark = Activator.CreateInstance(bookmarkType);
            Image background = Picture("Bookmark" + i, craftWindow, "bookmark");
            Set(bookmark, "background", background);
            Set(bookmark, "name", Label("Title", background.gameObject, titles[i]));
            bookmarks.SetValue(bookmark, i);
        }
        Set(window, "bookmarks", bookmarks);
        // The tests read these sprite names to tell which bookmark and recipe state is shown.
        Set(window, "selectedBookmarkSprite", new Sprite { name = "bookmark selected" });
        Set(window, "selectedBookmarkTextColor", new Color(1f, 1f, 0f));
        Set(window, "unselectedBookmarkSprite", new Sprite { name = "bookmark" });
        Set(window, "unselectedBookmarkTextColor", Color.white);

        GameObject recipeLine = Prefab("RecipeItem", typeof(Image), typeof(RecipeItem));
        var recipe = recipeLine.GetComponent<RecipeItem>();
        recipe.background = recipeLine.GetComponent<Image>();
        recipe.itemName = Label("Name", recipeLine, "");
        recipe.itemIcon = Picture("Icon", recipeLine, null);
        Set(window, "recipeItemPrefab", recipeLine);
        Set(window, "recipeContainer", Child("Recipes", craftWindow).transform);
        Set(window, "resultName", Label("ResultName", craftWindow, ""));
        Set(window, "resultIcon", Picture("ResultIcon", craftWindow, null));
        Set(window, "craftButtonImage", Picture("CraftButton", craftWindow, null));
        Set(window, "activeRecipeSprite", new Sprite { name = "recipe craftable" });
        Set(window, "inactiveRecipeSprite", new Sprite { name = "recipe not craftable" });
        Set(window, "activeCraftButtonSprite", new Sprite { name = "craft button on" });
        Set(window, "inactiveCraftButtonSprite", new Sprite { name = "craft button off" });

        // Three ingredient slots. The recipes here use at most two.
        var slots = new IngredientItem[3];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Child("Ingredient" + i, craftWindow).AddComponent<IngredientItem>();
            slots[i].itemIcon = Picture("Icon", slots[i].gameObject, null);
            slots[i].textBackground = Picture("CountBackground", slots[i].gameObject, "count background");
            slots[i].itemCount = Label("Count", slots[i].gameObject, "");
        }
        Set(window, "ingredients", slots);
        // Closed at start. Program refuses page, recipe and craft commands while it is closed.
        craftWindow.SetActive(false);
    }

    private static Weapon AddWeapon(WeaponController wc, ItemType type, float coefA, float coefW, float coefS, float wear)
    {
        // Child and weapon names come from the item type, e.g. "Knife" and "KnifeModel".
        var weapon = Child(type.ToString(), wc.gameObject).AddComponent<MeleeWeapon>();
        weapon.weaponName = type.ToString();
        weapon.itemType = type;
        weapon.baseDamage = 10f;
        weapon.damageCoefA = coefA;
        weapon.damageCoefW = coefW;
        weapon.damageCoefS = coefS;
        weapon.durabilityDif = wear;
        weapon.soundAction = Clip(type + " hit", 0.3f);
        weapon.soundMiss = Clip("swing", 0.3f);
        weapon.weaponObject = Child(type + "Model", weapon.gameObject);
        weapon.weaponObject.SetActive(false);
        return weapon;
    }

    private static ResourceContainer Container(GameObject go, float health, float armorA, float armorW, float armorS, ItemType item, int count)
    {
        // Every container gets a collider with reach 0.5.
        go.AddComponent<Collider>().reach = 0.5f;
        var container = go.AddComponent<ResourceContainer>();
        container.health = health;
        container.armorA = armorA;
        container.armorW = armorW;
        container.armorS = armorS;
        container.items = new[] { new Items { itemID = item, count = count } };
        return container;
    }

    private static T Item<T>(string name, ItemType type, ItemClass itemClass) where T : ItemStats, new()
    {
        // The sprite is named after the item; the journal's icon then shows that name, e.g.
        // "Wood".
        return new T { itemName = name, type = type, itemClass = itemClass, inventoryItemSprite = new Sprite { name = name } };
    }

    private static CraftingIngredient Need(ItemType type, int count) { return new CraftingIngredient { type = type, count = count }; }

    private static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

    private static AudioSource Music(GameController gc, string name)
    {
        var source = Child(name, gc.gameObject).AddComponent<AudioSource>();
        source.clip = Clip(name, 120f);
        return source;
    }

    private static GameObject Prefab(string name, params Type[] components)
    {
        var prefab = new GameObject(name, components);
        // Copies made by Instantiate get isPrefab false; only this template keeps it true.
        prefab.isPrefab = true;
        return prefab;
    }

    private static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        var child = new GameObject(name, components);
        // False keeps the child's local position rather than its world one.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        var label = Child(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static Image Picture(string name, GameObject parent, string sprite)
    {
        var image = Child(name, parent).AddComponent<Image>();
        // A null name leaves the image without a sprite, for slots filled later.
        image.sprite = sprite == null ? null : new Sprite { name = sprite };
        return image;
    }

    // Private [SerializeField] fields, set by name as the inspector does.
    private static void Set(object target, string field, object value)
    {
        // Public fields are searched too. An unknown field name makes GetField return null, and
        // SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    private static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
