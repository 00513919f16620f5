using UnityEngine;
using UnityEngine.UI;

public class IngredientItem : MonoBehaviour {

    public Image itemIcon;
    public Image textBackground;
    public Text itemCount;

    private ItemType item;
    private int needCount;

    /// <summary>
    /// Shows "have/need" for one ingredient.
    /// </summary>
    public void UpdateIngredient(ItemType _item, int need)
    {
        //Заполнение ингредиента инфой
        item = _item;
        needCount = need;
        
        //Спрайт иконки
        itemIcon.sprite = ItemsSetup.Instance.itemsDictionary[item].inventoryItemSprite;

        int invItem;
        
        //Количество ресурсов в инвентаре
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(item))
        {
            //Если ресурс есть
            invItem = InventoryBackpack.Instance.itemsDictionary[item].count;
        }
        else
        {
            //Если ресурс отсутствует
            invItem = 0;
        }

        //Висвечивание в монитор
        itemCount.text = invItem.ToString() + "/" + needCount.ToString();
    }
}
