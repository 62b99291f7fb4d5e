using UnityEngine;

/// <summary>
/// EnermyIntoInvent 在敌人进入时显示的物体。它在 Awake 时被找到，所以在 Start 时才隐藏自己。
/// </summary>
public class Invent : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
