/*
 * A breakable object: the first weapon trigger contact flashes the sprite, spawns its single goods
 * prefab at its position and destroys it.
 */
using UnityEngine;

public class GuGu : MonoBehaviour
{
    public GameObject goods;
    [SerializeField]
    Transform player;
    float behurted;
    float hurtLength = 0.2f;
    [Header("Hurt")]
    SpriteRenderer sp;
    float hurtCounter;
    [SerializeField]
    bool beHurting;
    Transform tran;
    Transform pos;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        pos = GetComponent<Transform>();
        sp = GetComponentInChildren<SpriteRenderer>();
        beHurting = false;
    }
    private void FixedUpdate()
    {

        // This is the same countdown as in Enemy: the flash is cleared once hurtCounter reaches
        // zero.
        if (hurtCounter <= 0)
        {
            sp.material.SetFloat("_FlashAmount", 0f);
            beHurting = false;
        }
        else
        {
            hurtCounter -= Time.deltaTime;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Weapon" && !beHurting)
        {
            BeHurted();
        }
    }
    public void BeHurted()
    {
        // Damage is read from the first "Weapon"-tagged object, but no health is kept, so any hit
        // is enough.
        behurted = GameObject.FindGameObjectWithTag("Weapon").GetComponent<weaponControl>().weaponDamage;
        HurtShader();
        Instantiate(goods, pos.position, Quaternion.identity);  //生成
        // Destroy is deferred to the end of the frame, after Instantiate has already used pos.
        Destroy(this.gameObject);
    }
    void HurtShader()
    {
        sp.material.SetFloat("_FlashAmount", 1f);
        hurtCounter = hurtLength;
        beHurting = true;
    }
}
