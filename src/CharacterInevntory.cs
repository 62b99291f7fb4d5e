/*
 * Asset holding a list of Character assets, filled in the inspector or by other code.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 记录遇到过的角色信息
/// </summary>
[CreateAssetMenu(fileName = "New CharacterInventory", menuName = "Inventory/NewCharacterInventory")]
public class CharacterInevntory : ScriptableObject
{
    public List<Character> itemList = new List<Character>();
}
