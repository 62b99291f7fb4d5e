/*
 * Shows an overlay sprite and halves the linked player's speed while this trigger overlaps
 * anything tagged Water, then restores both on exit.
 */
using UnityEngine;

public class Swimming : MonoBehaviour
{
    GameObject obj;
    public SpriteRenderer sprite;
    public playercontrol play;
    // Start is called before the first frame update
    void Start()
    {
        obj = gameObject;
        sprite = GetComponent<SpriteRenderer>();
        // Alpha zero keeps the overlay invisible until water is entered.
        sprite.color = new Vector4(255, 255, 255, 0);
    }

    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Water"))
        {
            sprite.color = new Vector4(255, 255, 255, 255);
            // Half of the base speed rather than of the current one, so a second overlapping water
            // collider does not quarter it.
            play.moveSpeedNow = play.moveSpeed / 2;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Water"))
        {
            sprite.color = new Vector4(255, 255, 255, 0);
            play.moveSpeedNow = play.moveSpeed;
        }
    }
}
