/*
 * Quest asset with a name, description, type, status and, for collection quests, the items and
 * counts required.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "New Quest", menuName = "Inventory/NewQuset")]
public class Quest : ScriptableObject
{
    public string questName;
    public string questInfo;
    public QuestType questType;
    public QuestStatus questStatus;
    [HideInInspector]
    public CollectQuestItem[] collectItem;
}
/// <summary>
/// One requirement: the Item to collect and how many are needed.
/// </summary>
[System.Serializable]
public class CollectQuestItem
{
    public Item item;
    public int needCount;
}
