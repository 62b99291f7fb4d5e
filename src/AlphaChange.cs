/*
 * Makes this object's sprite half transparent while a collider tagged "Player" overlaps its
 * trigger, and restores full opacity when it leaves; only alpha changes, and the red, green and
 * blue values are kept.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class AlphaChange : MonoBehaviour
{
    Collider2D coll;
    SpriteRenderer spR;

    void Start()
    {
        coll = GetComponent<Collider2D>();
        spR = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            spR.color = new Color(spR.color.r, spR.color.g, spR.color.b, 0.5f);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            spR.color = new Color(spR.color.r, spR.color.g, spR.color.b, 1f);
        }
    }
}
