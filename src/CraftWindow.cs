/*
 * Crafting window driven by bookmark tabs: OpenPage rebuilds the recipe list for one category and
 * marks each entry craftable or not, and OpenRecipe fills the detail panel with the result and its
 * ingredient slots. Craft runs GameController's work animation, and CraftTheItem then adds the
 * result, removes the ingredients and redraws both page and detail. currentPage, currentRecipe and
 * recipeItems carry state between these calls, and CanCraft reads counts from InventoryBackpack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class CraftWindow : MonoBehaviour {

    private static CraftWindow _instance;

    //Таблица всех крафтов
    [Header("References/Bookmarks")]
    [SerializeField]
    private BookmarkItem[] bookmarks;

    //Доп.настройки списка группа в таблице
    [SerializeField]
    private Sprite selectedBookmarkSprite;
    [SerializeField]
    private Color selectedBookmarkTextColor;
    [SerializeField]
    private Sprite unselectedBookmarkSprite;
    [SerializeField]
    private Color unselectedBookmarkTextColor;

    //Рецепты
    [Header("References/Recipe")]
    [SerializeField]
    private GameObject recipeItemPrefab;
    [SerializeField]
    private Transform recipeContainer;

    //Информация - детальная о крафте
    [SerializeField]
    private Text resultName;
    [SerializeField]
    private Image resultIcon;
    [SerializeField]
    private Image craftButtonImage;

    //Спрайты для рецепта
    [SerializeField]
    private Sprite activeRecipeSprite;
    [SerializeField]
    private Sprite inactiveRecipeSprite;

    //Спрайты для конструктора
    [SerializeField]
    private Sprite activeCraftButtonSprite;
    [SerializeField]
    private Sprite inactiveCraftButtonSprite;

    //Ингредиенты 
    [SerializeField]
    private IngredientItem[] ingredients;

    //Рецепт в данный момент
    [HideInInspector]
    public CraftingRecipe currentRecipe;

    //Текущая страница и её рецепты
    private int currentPage;
    /// <summary>
    /// Replaced as a whole by OpenPage; OnEnable and OpenFirstRecipe read index 0, so the shown
    /// page must hold at least one recipe.
    /// </summary>
    private List<RecipeItem> recipeItems = new List<RecipeItem>();

    //Get and set для _instance
    public static CraftWindow Instance
    {
        get
        {
            // Finds an active CraftWindow in the scene and caches it; while none is found, each
            // call searches again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<CraftWindow>();
            }
            return _instance;
        }
    }

    //Создание окна
    private void OnEnable()
    {
        // OpenPage must run first so that recipeItems holds this page's entries before the first
        // one is read.
        OpenPage(0);
        OpenRecipe(recipeItems[0].craftingRecipe);
    }

    //Переход по страницам рецептов
    public void OpenPage(int page)
    {
        currentPage = page;

        //Устанавливаем внешний вид представления закладок
        for (int i = 0; i < bookmarks.Length; i++)
        {
            // Every tab is reset before the chosen one is highlighted; page must be a valid index
            // into bookmarks.
            bookmarks[i].background.sprite = unselectedBookmarkSprite;
            bookmarks[i].name.color = unselectedBookmarkTextColor;
        }
        bookmarks[page].background.sprite = selectedBookmarkSprite;
        bookmarks[page].name.color = selectedBookmarkTextColor;

        //Уничтожаем список рецептов
        for (int i = 0; i < recipeItems.Count; i++)
        {
            // Unity's Destroy takes effect at the end of the frame, and the list itself is
            // replaced just below.
            Destroy(recipeItems[i].gameObject);
        }

        //Рецепты крафта на текущей странице
        recipeItems = new List<RecipeItem>();

        //Список всех рецептов
        foreach (var recipe in ItemsSetup.Instance.recipes)
        {
            //Проверка, относится ли рецепт к данной категории
            if (recipe.recList == (RecipeList)page)
            {
                // The page index is cast to RecipeList, so tab number n shows recipes whose
                // recList has enum value n.
                RecipeItem recipeItem = Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
                recipeItem.craftingRecipe = recipe;
                // Passing false keeps the prefab's local layout relative to the container instead
                // of its world position.
                recipeItem.transform.SetParent(recipeContainer, false);

                recipeItem.itemName.text = ItemsSetup.Instance.itemsDictionary[recipe.result].itemName;
                recipeItem.itemIcon.sprite = ItemsSetup.Instance.itemsDictionary[recipe.result].inventoryItemSprite;
                recipeItem.name = recipeItem.itemName.text;
                recipeItems.Add(recipeItem);

                // The marker reflects inventory only at build time and changes only when OpenPage
                // runs again.
                if (CanCraft(recipe))
                    recipeItem.background.sprite = activeRecipeSprite;
                else
                    recipeItem.background.sprite = inactiveRecipeSprite;
            }
        }
    }

    //Открытие первого рецепта в таблице
    public void OpenFirstRecipe()
    {
        OpenRecipe(recipeItems[0].craftingRecipe);
    }

    //Открытие панели просмотра информации о крафте
    public void OpenRecipe(CraftingRecipe recipe)
    {
        currentRecipe = recipe;
        resultIcon.sprite = ItemsSetup.Instance.itemsDictionary[recipe.result].inventoryItemSprite;
        resultName.text = ItemsSetup.Instance.itemsDictionary[recipe.result].itemName;

        //Заполнение ингредиентов для текущего крафта
        //Скрытие ненужных ингредиентов, или их заполнение
        for (int i = 0; i < ingredients.Length; i++)
        {
            // With four slots and a two-ingredient recipe, slots 0 and 1 are filled and 2 and 3
            // are hidden; ingredients beyond the slot count are not shown.
            if (i < recipe.ingredients.Length)
            {
                ingredients[i].gameObject.SetActive(true);
                ingredients[i].UpdateIngredient(recipe.ingredients[i].type, recipe.ingredients[i].count);
            }
            else
            {
                ingredients[i].gameObject.SetActive(false);
            }
        }

        //Обновление кнопки крафта
        if (CanCraft(currentRecipe))
            craftButtonImage.sprite = activeCraftButtonSprite;
        else
            craftButtonImage.sprite = inactiveCraftButtonSprite;
    }

    //Запуск процесса крафта предмета с таймером
    public void Craft()
    {
        // The inventory is checked again at click time, so an uncraftable recipe does nothing.
        if (CanCraft(currentRecipe))
        {
            // The coroutine runs on this component and calls CraftTheItem after about one second
            // of real time; if this object is disabled first, Unity stops it and nothing is
            // crafted.
            StartCoroutine(GameController.Instance.WorkAnimation(
                onEnd: () => CraftTheItem(),
                workTime: 1f
            ));
        }
    }

    //Проверка, возможно ли совершить крафт выбранного предмета
    public bool CanCraft(CraftingRecipe recipe)
    {
        for (int i = 0; i < recipe.ingredients.Length; i++)
        {
            // An ingredient absent from the backpack counts as none; an empty ingredient list
            // returns true.
            if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(recipe.ingredients[i].type))
            {
                //Проверка достаточного количества ингредиентов для крафта
                int invLoot = InventoryBackpack.Instance.itemsDictionary[recipe.ingredients[i].type].count;
                int recipeLoot = recipe.ingredients[i].count;

                // Needing 3 while holding 2 fails the whole recipe.
                if (invLoot < recipeLoot)
                    return false;

            }
            else
            {
                return false;
            }
        }
        return true;
    }

    //Крафт итема в инвентаре
    private void CraftTheItem() {
		// currentRecipe is read when the animation ends, not when Craft was clicked.
		InventoryBackpack.Instance.AddItem(currentRecipe.result, 1, false);

		for (int i = 0; i < currentRecipe.ingredients.Length; i++)
		{
			InventoryBackpack.Instance.RemoveItem(currentRecipe.ingredients[i].type, currentRecipe.ingredients[i].count);
		}

		// Redrawing refreshes the craftable markers and ingredient counts from the changed
		// inventory.
		OpenPage(currentPage);
		OpenRecipe(currentRecipe);

        // Each craft grants 5 experience.
        GameController.Instance.playerData.AddExperience(5);

        // Sends an event keyed "Craft Item" with the result type's name.
        LANRIDORFlurry.Instance.pSetEventKeyVal("Craft Item", currentRecipe.result.ToString());

    }

    //Определение класса BookmarkItem
    [Serializable]
    private class BookmarkItem
    {
        /// <summary>
        /// One entry per tab; its array index is the page number OpenPage uses.
        /// </summary>
        public Text name;
        public Image background;
    }

}
