using UnityEngine;

public class OnBridgeTrigger : MonoBehaviour
{
    public Bridge bri;
    // Start is called before the first frame update
    void Start()
    {
        bri = GetComponentInParent<Bridge>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            bri.briStatus = Bridge.BridgeStatus.OnBridge;
        }
    }
}
