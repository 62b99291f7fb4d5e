using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// NPC 头顶的小对话框，由 UIManage 的对象池取出，显示一段时间后回到池中
/// </summary>
[RequireComponent(typeof(LittleEmojyMove))]
public class LittleText : MonoBehaviour
{
    public GameObject npc;
    public string ltString;
    [SerializeField]
    private float showTime = 3f;

    private void OnEnable()
    {
        GetComponentInChildren<TextMeshProUGUI>().text = ltString;
        // Placed over the npc the same way the dialogue emoji is.
        if (npc != null)
        {
            GetComponent<LittleEmojyMove>().GetTrans(npc.transform);
        }
        StartCoroutine(BackToPool());
    }

    IEnumerator BackToPool()
    {
        yield return new WaitForSeconds(showTime);
        UIManage.LittleTextReturnPool(this);
    }
}
