/*
 * Asset listing every TransferPoint asset, filled in the inspector or by other code.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Inventory", menuName = "Inventory/传送点与神像列表")]
public class TransferPointInv : ScriptableObject
{
    public List<TransferPoint> transP = new List<TransferPoint>();
    
}
