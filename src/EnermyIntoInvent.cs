/*
 * When a collider tagged Enemy enters this trigger, activates the child Invent found in Awake, if
 * one was found; every entering collider's tag is printed.
 */
using UnityEngine;

public class EnermyIntoInvent : MonoBehaviour
{
    Invent inv;
    private void Awake()
    {
        inv = GetComponentInChildren<Invent>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        print(other.tag);
        if(other.CompareTag("Enemy")&&inv!=null)
        {
            inv.gameObject.SetActive(true);
        }
    }
}
