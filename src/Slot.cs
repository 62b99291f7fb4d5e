/*
 * Inventory slot UI; clicking it passes its item's name, info and canBeEat flag to
 * UIManage.UpdateItemInfo, so slotItem must be set first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Slot : MonoBehaviour
{
    public Item slotItem;
    public Image slotImage;
    public TextMeshProUGUI slotNumber;
    //这个物体的名字 用来和玩家故乡比对
    public string slotID;

    public void ItemOnClicked()
    {
        UIManage.UpdateItemInfo(slotItem.itemName, slotItem.itemInfo,slotItem.canBeEat);
    }

}
