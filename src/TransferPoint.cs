/*
 * Asset naming one transfer point, its scene and its status.
 */
using UnityEngine;
[CreateAssetMenu(fileName ="NewTp",menuName ="Inventory/传送点")]
public class TransferPoint : ScriptableObject
{
    public string tpName;
    public string scenceName;
    public TPStatus status;
}
