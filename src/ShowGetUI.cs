using UnityEngine;
using TMPro;
/// <summary>
/// Holds a text and object reference; BackToPool passes the Self field, not this, to
/// UIManage.ShowGetReturnPool.
/// </summary>
public class ShowGetUI : MonoBehaviour
{
    public TextMeshProUGUI showGetText;
    public GameObject showGetSelf;
    public ShowGetUI Self;
    void Start()
    {
        
    }

    public void BackToPool()
    {
        UIManage.ShowGetReturnPool(Self);
    }
}
