/*
 * Passes a text and sprite to the scene's ImportantTip whenever this object is enabled, then
 * disables itself again. Start finds the tip and starts the object inactive.
 */
using UnityEngine;

public class TimeLineImportantTip : MonoBehaviour
{
    public string str;
    public Sprite spr;
    public ImportantTip tip;
    // Start is called before the first frame update
    void Start()
    {
        tip = FindObjectOfType<ImportantTip>();
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        if(tip != null)
        {
            ShowTip();
        }
    }
    public void ShowTip()
    {
        tip.TipOn(str, spr);
        gameObject.SetActive(false);
    }

}
