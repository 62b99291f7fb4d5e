/*
 * One dialogue choice; DialogueManager.ShowLine copies its four fields onto each SelectOption it
 * creates.
 */
using UnityEngine;

/// <summary>
/// 对话选项：选项文字、回复、回复时的立绘与好感变化
/// </summary>
[System.Serializable]
public class DiaOptions
{
    public string optionText;
    [TextArea(1, 3)]
    public string reply;
    public Sprite chaImage;
    public FriendshipChange friendshipChange;
}
