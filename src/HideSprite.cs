using UnityEngine;

public class HideSprite : MonoBehaviour
{
    SpriteRenderer spriteRender;
    // Start is called before the first frame update
    void Start()
    {
        spriteRender = GetComponent<SpriteRenderer>();
        spriteRender.color = new Vector4(255, 255, 255, 0);
    }
}
