using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
public class LightSwitch : MonoBehaviour
{
    private Light2D l2D;
    // Start is called before the first frame update
    void Start()
    {
        l2D = GetComponent<Light2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(TimeManager.instanceTM.time<7||TimeManager.instanceTM.time>17)
        {
            l2D.enabled=true;
        }
        else
        {
            l2D.enabled = false;
        }
    }
}
