/*
 * Destroys every child GameObject of this container.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectBox : MonoBehaviour 
{
    public void DestroyAllChildren()
    {
        // Destroy is deferred, so childCount stays constant through the loop.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }
}
