using System.Collections.Generic;
using UnityEngine;

//右键新建菜单 Inventory/NewInventory
[CreateAssetMenu(fileName ="New Inventory",menuName ="Inventory/NewInventory")]
public class Inventory : ScriptableObject
{
    //快捷栏
    public List<Item> itemList = new List<Item>();
}
