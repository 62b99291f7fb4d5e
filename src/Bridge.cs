/*
 * Each frame, applies briStatus to the bridge: on the bridge, the on-bridge collider object is
 * active, the sprite is drawn at sorting order -1 and alpcoll is disabled; under the bridge, all
 * three are reversed and the sorting order becomes 1.
 */
using UnityEngine;

public class Bridge : MonoBehaviour
{
    public enum BridgeStatus
    {
        OnBridge,
        UnderBridge
    }
    public GameObject onBridgeColl;
    public GameObject underBridgeColl;

    public BridgeStatus briStatus;

    public SpriteRenderer spriteRen;
    public Collider2D alpcoll;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The state is pushed every frame, so code elsewhere only has to set briStatus and the
        // change shows on the next Update.
        if (briStatus == BridgeStatus.OnBridge)
        {
            onBridgeColl.SetActive(true);
            underBridgeColl.SetActive(false);
            spriteRen.sortingOrder = -1;
            alpcoll.enabled = false;
        }
        else
        {
            onBridgeColl.SetActive(false);
            underBridgeColl.SetActive(true);
            spriteRen.sortingOrder = 1;
            alpcoll.enabled = true;
        }
    }
}
