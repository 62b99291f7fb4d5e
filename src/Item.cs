/*
 * Asset describing one item; Objtype decides which of the three inventories ItemOnWorld adds it
 * to.
 */
using UnityEngine;

//右键新建菜单
[System.Serializable]
[CreateAssetMenu(fileName ="New item",menuName ="Inventory/NewItem")]
public class Item : ScriptableObject
{
    //属性字符串 图片精灵
    public string itemName;
    public Sprite itemImage;
    /// <summary>
    /// The count lives on the asset, so ItemOnWorld's increments are shared by every reference to
    /// this Item.
    /// </summary>
    public int itemHeld;
    [TextArea]
    public string itemInfo;
    public bool canBeCook;
    public bool canBeEat;
    public string cookID;
    [HideInInspector]
    [SerializeField]
    public ItemType Objtype;
    [HideInInspector]
    public string[] FoodID;
    private ItemType typeitem;

}
