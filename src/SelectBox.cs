using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectBox : MonoBehaviour 
{
    public void DestroyAllChildren()
    {
        // Destroy is deferred to frame end, so child indices stay valid through the loop.
        for (int i = this.transform.childCount, j = 0; j < i; j++)
        {
            Destroy(this.transform.GetChild(j).gameObject);
        }
    }
}
