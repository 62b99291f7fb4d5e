/*
 * A trigger zone that switches every child Enemy between chasing the player and returning home as
 * the "Player"-tagged object enters and leaves it.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    public bool playerentered;
    public Enemy[] Monster;

    void Start()
    {
        // Children are collected only once here, so enemies added under this object later are not
        // notified.
        Monster = GetComponentsInChildren<Enemy>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerentered = true;
            for (int i = 0; i < Monster.Length; i++)
            {
                Monster[i].StartFighting();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            playerentered = false;
            for (int i = 0; i < Monster.Length; i++)
            {
                Monster[i].EndFighting();
            }
        }
    }
}
