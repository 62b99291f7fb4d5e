/*
 * Keeps one persistent player trigger and raises enter and exit events that name whatever collider
 * touched it.
 */
using UnityEngine;

/// <summary>
/// 角色触发器
/// </summary>
public class PlayerTrigger : MonoBehaviour
{
    public static PlayerTrigger InstancePlayerTrigger;

    /// <summary>
    /// One args object is reused for every event, so a handler that keeps it sees Obj change on the
    /// next contact.
    /// </summary>
    GameObjectEventArgs _e = new GameObjectEventArgs();
    // 定义事件委托
    public event System.EventHandler PlayerEnterTrigger;

    public event System.EventHandler PlayerExitTrigger;

    private void Awake()
    {
        if (InstancePlayerTrigger == null)
        {
            InstancePlayerTrigger = this;
        }
        else if (InstancePlayerTrigger != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        _e.Obj = other.gameObject;
        PlayerEnterTrigger?.Invoke(gameObject, _e);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        _e.Obj = other.gameObject;
        // Exit events pass the touching object as sender, while enter events pass this object.
        PlayerExitTrigger?.Invoke(other.gameObject, _e);
    }


}

/// <summary>
/// 获取与角色触发器交互的物体
/// </summary>
public class GameObjectEventArgs : System.EventArgs
{
    public GameObject Obj { get; set; }
}
