/*
 * Aims and fires a weapon. Each physics step, it updates the remembered facing from the attack
 * button's own direction while that button's faceChange is set, or otherwise from any non-zero
 * move input. While the attack button is held, it fires every attackSpeed seconds. A non-magic
 * attack rotates this object toward the facing and activates the first child; a magic attack only
 * activates the child. Both need the game manager to allow control.
 */
using UnityEngine;

public class weaponControl : MonoBehaviour
{
    [Header("属性")]
    [Range(0, 5)] public float attackSpeed = 0.5f;


    //位置
    [HideInInspector]
    public float faceH;
    [HideInInspector]
    public float faceV;
    [HideInInspector]
    public float last_faceH;
    [HideInInspector]
    public float last_faceV;

    //类型
    [SerializeField]
    private bool isMagic;
    [SerializeField]
    private string wepaonName;
    [SerializeField]
    public float weaponDamage;

    //攻击判定
    public Transform child;

    //攻击频率
    [SerializeField]
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        // The first child is the object that Attack and Magic switch on.
        child = gameObject.transform.GetChild(0);
               
    }
    // Update is called once per frame
    void Update()
    {

    }
    private void FixedUpdate()
    {
        faceH = GameManager.instanceGM.move.x;
        faceV = GameManager.instanceGM.move.y;
        WeaponFace();
        KeepAttack();
    }
    void WeaponFace()   //武器位置
    {
        if (AttackButton.instanceAttackButton.faceChange)
        {
            last_faceH = AttackButton.instanceAttackButton.move.x;
            last_faceV = AttackButton.instanceAttackButton.move.y;
        }
        else
        {
            if (Mathf.Abs(faceH) > Mathf.Epsilon || Mathf.Abs(faceV) > Mathf.Epsilon)
            {
                last_faceH = GameManager.instanceGM.move.x;
                last_faceV = GameManager.instanceGM.move.y;
            }
        }
    }
    public void Attack()
    {
        if (!isMagic && GameManager.instanceGM.canControl)
        {
            // Atan2(x, -y) gives 0° for facing down (0, -1), 90° for right (1, 0) and 180° for up
            // (0, 1), so the unrotated weapon counts as facing down.
            float shootAngle = Mathf.Atan2(last_faceH, -last_faceV) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, shootAngle);
            child.gameObject.SetActive(true);  
        }

    }
    public void Magic()
    {
        if (isMagic && GameManager.instanceGM.canControl)
        {
            child.gameObject.SetActive(true);            
        }
    }
    /// <summary>
    /// Timer counts up while the button is held, fires once it reaches attackSpeed and then
    /// restarts. At 0.5 s with 0.02 s steps, that is one attack about every 26 steps. Releasing the
    /// button doesn't reset the timer, so the next hold resumes where it stopped.
    /// </summary>
    public void KeepAttack()
    {
        if (AttackButton.instanceAttackButton.isAttack)
        {
            if (timer < attackSpeed)
            {
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
                Attack();
            }

        }
    }

}
