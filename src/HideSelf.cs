/*
 * Deactivates its own GameObject whenever HideS is called.
 */
using UnityEngine;

public class HideSelf : MonoBehaviour
{
    public void HideS()
    {
        gameObject.SetActive(false);
    }
}
