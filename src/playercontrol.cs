/*
 * Drives the persistent player from the game manager's shared move input. Each physics step, it
 * sets the rigidbody velocity to input × moveSpeedNow when control is allowed and zeroes it
 * otherwise. The animator keeps the last non-zero direction, so an idle character faces its last
 * heading. Other code, such as the water trigger, changes moveSpeedNow. Attack and Magic forward
 * by message to the two weapon objects.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class playercontrol : MonoBehaviour
{
    //属性
    private Rigidbody2D rb;  //角色
    [SerializeField]
    private float last_deltaX;
    [SerializeField]
    private float last_deltaY;
    public float moveSpeed;
    [SerializeField]
    private Animator aniPlayer;


    [HideInInspector]
    public float moveSpeedNow;

    [Header("角色信息")]
    public string charaterName;

    public int level未实装;

    public weaponControl weapon;
    public weaponControl magic;


    public static playercontrol playerInstance;//单例

    private void Awake()
    {
        if (playerInstance == null)
        {
            playerInstance = this;
        }
        else
        {
            if (playerInstance != this)
            {
                Destroy(this.gameObject);
            }
        }
        DontDestroyOnLoad(this.gameObject);
    }
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();  //角色的刚体
        // Starts the current speed at the inspector value; any change made to moveSpeedNow before
        // this Start is overwritten.
        moveSpeedNow = moveSpeed;  //赋值速度
    }
    void Update()
    {
    }
    private void FixedUpdate()
    {
        if (GameManager.instanceGM.canControl)
        {
            Walk();
        }
        else
        {
            Stop();
        }

    }
    void Walk()
    {
        rb.velocity = GameManager.instanceGM.move * moveSpeedNow;

        // Direction parameters come from the previous step's heading, so the facing lags input by
        // one physics step.
        aniPlayer.SetFloat("deltaX", last_deltaX);
        aniPlayer.SetFloat("deltaY", last_deltaY);

        // Only input that is non-zero on some axis updates the stored heading and starts the walk
        // animation.
        if (Mathf.Abs(GameManager.instanceGM.move.x) > Mathf.Epsilon || Mathf.Abs(GameManager.instanceGM.move.y) > Mathf.Epsilon)
        {
            last_deltaX = GameManager.instanceGM.move.x;
            last_deltaY = GameManager.instanceGM.move.y;

            aniPlayer.SetBool("isMoving", true);
        }
        else
        {
            aniPlayer.SetBool("isMoving", false);
        }
    }
    void Stop()
    {
        rb.velocity = new Vector2(0, 0);
        aniPlayer.SetBool("isMoving", false);
    }
    public void Attack()
    {
        // The method is looked up by name at run time, so renaming weaponControl.Attack breaks
        // this call without a compile error.
        weapon.SendMessage("Attack");
    }
    public void Magic()
    {
        magic.SendMessage("Magic");
    }      
}
