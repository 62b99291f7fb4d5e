using UnityEngine;

public class HideInDay : MonoBehaviour
{
    private SpriteRenderer spr;
    private Color nightColor;
    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        nightColor = spr.color;
    }

    // Update is called once per frame
    void Update()
    {
        if(TimeManager.instanceTM.time<7||TimeManager.instanceTM.time>17)
        {
            spr.color = nightColor;
        }
        else
        {
            spr.color = new Color(255, 255, 255, 0);
        }
    }
}
