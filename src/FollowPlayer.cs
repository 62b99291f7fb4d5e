using UnityEngine;
using UnityEngine.UI;

public class FollowPlayer : MonoBehaviour
{
    [SerializeField]
    private GameObject worldPos;
    [SerializeField]
    private RectTransform rectTrans;
    public Vector2 offset;

    
    // Start is called before the first frame update
    void Start()
    {
        worldPos = GameObject.FindGameObjectWithTag("Player");
        rectTrans = GetComponent<RectTransform>();
    }
    private void OnEnable()
    {
        ReFlash();
        
    }
    /// <summary>
    /// 当玩家场景切换出Awake论调用这里
    /// </summary>
    public void ReFlash()
    {
        worldPos= GameObject.FindGameObjectWithTag("Player");
    }
    // Update is called once per frame
    void Update()
    {

        Vector2 screenPos = Camera.main.WorldToScreenPoint(worldPos.transform.position);
        //显示角色对话UI的RectTransform的Pivot为中点
        //所以角色对话框的显示不需要进行修正
        rectTrans.position = screenPos+offset;
        
    }
}
