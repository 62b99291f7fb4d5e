/*
 * A projectile that moves 0.2 units per physics step opposite its own up direction and destroys
 * itself after maxLife seconds or on touching a collider tagged "Enemy".
 */
using UnityEngine;

public class Jian : MonoBehaviour
{
    public float maxLife = 1.5f;
    Transform tran;
    float lifeTime = 0;

    void Start()
    {
        tran = GetComponent<Transform>();
    }

    
    void FixedUpdate()
    {
        // Speed depends on the fixed timestep: at 50 steps per second it travels 10 units per
        // second.
        tran.position -= transform.up * 0.2f;
        lifeTime += Time.deltaTime;

        if (lifeTime > maxLife)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if (other.CompareTag("Enemy"))
        {
            Destroy(gameObject);
            print("Boom");
        }
    }
}
