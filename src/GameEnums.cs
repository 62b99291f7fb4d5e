/// <summary>
/// Gathers the small enumerations shared across the game: joystick axes, character, dialogue, quest
/// and teleport states, expressions, friendship changes and item kinds. Each numbers its members
/// from zero in declared order, so reordering them changes any serialized values.
/// </summary>
public enum AxisOptions
{
    Both, Horizontal, Vertical
}

public enum CharacterStatus
{
    Hide, FirstDia, Idle, OnQuest, InTeam
}

public enum DialogueType
{
    NormalDia, QuestStartDia, QuestClearDia, CharaterDia, InventDia, SpecialDia
}

public enum Expression
{
    Common, Happy, Shy, Angry, Special, Special_Second, Special_Third
}

public enum FriendshipChange
{
    NoChange, Up, GreatUp, Down, GreatDown
}

public enum ItemType
{
    item, cookitem, weapon, ImportantItem
}

public enum QuestStatus
{
    Waiting, Accepting, Completed
}

public enum QuestType
{
    Talking, Reach, Collecting
}

public enum TPStatus
{
    Disabled, Available
}
