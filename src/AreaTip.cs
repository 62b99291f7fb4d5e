using TMPro;
using UnityEngine;

/// <summary>
/// 进入地区显示地区名
/// 因为混沌之境左上角NPC会显示地区名所以不用
/// 后面迭代可以使用
/// </summary>
public class AreaTip : MonoBehaviour
{
    public string 地名;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            UIManage.ShowAreaName(地名);
            Destroy(gameObject);
        }
    }
}
