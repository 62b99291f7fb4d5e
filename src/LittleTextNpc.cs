/*
 * Asks UIManage to show this NPC's line when an object tagged Player enters its trigger.
 */
using UnityEngine;

/// <summary>
/// 玩家靠近时在头顶显示一句话
/// </summary>
public class LittleTextNpc : MonoBehaviour
{
    [TextArea]
    public string npcText;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            UIManage.ShowText(this);
        }
    }
}
