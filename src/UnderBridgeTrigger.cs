/*
 * Sets the parent Bridge's status to UnderBridge when the Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class UnderBridgeTrigger : MonoBehaviour
{
    public Bridge bri;

    private void Start()
    {
        bri = GetComponentInParent<Bridge>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            bri.briStatus = Bridge.BridgeStatus.UnderBridge;
        }
    }
}
