/*
 * Exposes a public method that destroys the GameObject this component is attached to.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    public void GameObjectDestroy()
    {
        Destroy(gameObject);
    }
}
