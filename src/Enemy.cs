/*
 * Moves an enemy toward the player while its fighting flag is set and back to its spawn point
 * otherwise, and pauses it whenever GameManager.canControl is false. A weapon trigger takes damage
 * from hp, flashes the sprite through the "_FlashAmount" material property and knocks the enemy
 * back. At zero hp the enemy is destroyed and scatters its goods prefabs around its position.
 * EnemyControl sets and clears the flag through StartFighting and EndFighting.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public GameObject[] goods;
    [SerializeField]
    Transform player;
    float behurted;
    public GameObject other;
    public float hurtLength = 0.2f;
    [Header("怪物属性")]
    [SerializeField]
    string enemyName;
    [SerializeField]
    float moveSpeed;
    [SerializeField]
    float maxHP;
    public float hp;
    [Header("Hurt")]
    SpriteRenderer sp;
    public float hurtCounter;
    [SerializeField]
    bool beHurting;
    Transform tran;
    /// <summary>
    /// The spawn position, captured in Start, is the point GoBack walks toward.
    /// </summary>
    Vector2 oldTran;
    public bool playercome;
    public Transform ChildFace;
    public bool stop;
    void Start()
    {
        hp = maxHP;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        sp = GetComponentInChildren<SpriteRenderer>();
        ChildFace = sp.transform;
        tran = GetComponent<Transform>();
        beHurting = false;
        oldTran = new Vector2(tran.position.x, tran.position.y);
        stop = false;
    }
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so movement and the hurt
    /// countdown both advance per physics step. hurtCounter starts at zero, so the first step
    /// clears the flash.
    /// </summary>
    private void FixedUpdate()
    {
        if (GameManager.instanceGM.canControl)
        {
            stop = false;
        }
        else
        {
            stop = true;
        }
        if (playercome && !stop)
        {
            FollowPlayer();
        }
        if (!playercome && !stop)
        {
            GoBack();
        }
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

    void FollowPlayer()
    {
        transform.position = Vector2.MoveTowards(transform.position, player.position, moveSpeed * Time.deltaTime);
        // The sprite faces left (x scale -1) whenever the enemy is less than one unit to the right
        // of the player. With the enemy at x 3 and the player at x 0, the difference is 3 and the
        // scale stays 1; at x 0.5 it flips.
        if ((tran.position - player.position).x < 1f)
        {
            ChildFace.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            ChildFace.localScale = new Vector3(1, 1, 1);
        }

    }
    void GoBack()
    {
        transform.position = Vector2.MoveTowards(transform.position, oldTran, moveSpeed * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // beHurting stays true for hurtLength seconds after a hit, so repeated weapon contacts in
        // that window deal no damage.
        if (other.gameObject.tag == "Weapon" && !beHurting)
        {
            BeHurted();
        }
    }

    public void StartFighting()
    {
        playercome = true;
    }

    public void EndFighting()
    {
        playercome = false;
    }

    public void BeHurted()
    {
        // Damage is read at hit time from the first object found with the "Weapon" tag.
        behurted = GameObject.FindGameObjectWithTag("Weapon").GetComponent<weaponControl>().weaponDamage;
        hp -= behurted;
        HurtShader();
        Vector2 direction = tran.position - player.position;
        direction.Normalize();
        // Pushes the enemy half a unit directly away from the player: at (2,0) with the player at
        // the origin, it lands at (2.5,0).
        tran.position = new Vector2(tran.position.x + direction.x / 2, tran.position.y + direction.y / 2);
        if (hp <= 0)
        {
            // Destroy takes effect only after the current frame, so the drop loop below can still
            // read tran.position.
            Destroy(this.gameObject);
            //掉落某些东西
            if (goods != null)
            {
                for (int i = 0; i < goods.Length; i++)
                {
                    Vector2 circlePos = Random.insideUnitCircle / 2;
                    // A normalized vector scaled by its own magnitude gives back the original
                    // point, so each drop lands within 0.5 units of the enemy.
                    Vector2 circleEndPos = circlePos.normalized * circlePos.magnitude;
                    Vector3 goodsPos = new Vector3(tran.position.x + circleEndPos.x, tran.position.y + circleEndPos.y, 0);
                    Instantiate(goods[i], goodsPos, Quaternion.identity);  //生成   
                }
            }
        }

    }

    void HurtShader()
    {
        sp.material.SetFloat("_FlashAmount", 1f);
        hurtCounter = hurtLength;
        beHurting = true;
    }
}
