using UnityEngine;

public class UICanvas : MonoBehaviour
{
    public static UICanvas instanceUICan;
    private void Awake()
    {
        if (instanceUICan == null)
        {
            instanceUICan = this;
        }
        else
        {
            if (instanceUICan != this)
            {
                Destroy(this.gameObject);
            }
        }
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
