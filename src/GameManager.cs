/*
 * A persistent singleton that binds input actions to menu toggles, attacks and the interact key,
 * and merges joystick and keyboard movement into move. It listens to the player collider's enter
 * and exit events to track nearby items in pickObj and the current npc or transfer point in
 * talkObj. The F button is shown while either of these exists. Pressing interact raises Talk for
 * talkObj and Pick for each nearby item, and the receiving objects handle the rest. Other scripts
 * read canControl to pause movement while the bag or the character menu is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Serialization;
using UnityEngine.UI;

/// <summary>
/// 负责按钮和摇杆输入，攻击，跟随角色等功能
/// </summary>
public class GameManager : MonoBehaviour
{
    public bool isComputer;
    [HideInInspector]
    public List<GameObject> pickObj = new List<GameObject>();
    [SerializeField]
    public bool canControl = true;
    public static GameManager instanceGM;

    public GameObject bag;
    [HideInInspector]
    public bool bagIsOpened;
    [FormerlySerializedAs("ButtonF")]
    public GameObject buttonF;
    private Button fButton;
    private FollowPlayer fbuttonF;

    public VariableJoystick variableJoystick;
    [HideInInspector]
    public float moveH;
    [HideInInspector]
    public float moveV;

    public GameObject cookMenu;
    public bool cookMenuIsOpened;

    public CinemachineVirtualCamera Camera;
    public GameObject charaterMenu;
    [HideInInspector]
    public bool charaterMenuisOpen;
    public GameObject Charater;

    public MyPlayerAction inputAction;
    [HideInInspector]
    public Vector2 move;
    [HideInInspector]
    public Vector2 moveInput;
    public event EventHandler Talk;
    public event EventHandler Pick;
    private bool EnterItem;
    public bool EnterNPC;
    private bool EnterPot;
    /// <summary>
    /// One args object is reused for every event raised here, so handlers must read Obj during the
    /// call, before the next raise overwrites it.
    /// </summary>
    private GameObjectEventArgs _e = new GameObjectEventArgs();
    public GameObject talkObj;
    public event EventHandler hutaoHide;



    private void Awake()
    {
        // 检查是否已经有了实例化的对象
        if (instanceGM == null)
        {
            // 设置实例化对象为当前对象
            instanceGM = this;
            // 初始化输入系统
            inputAction = new MyPlayerAction();
            inputAction.Enable();
            // The input lambdas are attached only on the first instance, and the actions stay
            // enabled for that object's lifetime.
            inputAction.PlayerAction1.Bag.performed += ctx => Bag();
            inputAction.PlayerAction1.Charater.performed += ctx => CharaterMenu();
            inputAction.PlayerAction1.Talk.performed += ctx => TalkOn();
            inputAction.PlayerAction1.Move.performed += ctx => moveInput = ctx.ReadValue<Vector2>();
            // Releasing the move input zeroes moveInput, so the keyboard fallback in Update stops.
            inputAction.PlayerAction1.Move.canceled += ctx => moveInput = Vector2.zero;
            inputAction.PlayerAction1.Fire1.performed += ctx => Attack();
            inputAction.PlayerAction1.Fire2.performed += ctx => Magic();
        }
        else if (instanceGM != this)
        {
            // 如果已经有实例化的对象了，则销毁当前对象
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void HideHutao()
    {
        // Raises hutaoHide with the shared args, whose Obj holds whatever TalkOn last set.
        hutaoHide?.Invoke(gameObject, _e);
    }

    private void Start()
    {
        bag.SetActive(false);
        charaterMenu.SetActive(false);
        buttonF.SetActive(false);
        fButton = buttonF.GetComponentInChildren<Button>();
        fbuttonF = buttonF.GetComponent<FollowPlayer>();
        Charater = GameObject.Find("Player");
        // The collider is found by hierarchy path, so the scene needs an object named Player with
        // a child named PlayerCollider that carries PlayerTrigger.
        GameObject.Find("Player/PlayerCollider").GetComponent<PlayerTrigger>().PlayerEnterTrigger += EnterTrigger;
        GameObject.Find("Player/PlayerCollider").GetComponent<PlayerTrigger>().PlayerExitTrigger += ExitTrigger;
    }

    private void ExitTrigger(System.Object sender, System.EventArgs e)
    {
        GameObjectEventArgs ex = e as GameObjectEventArgs;

        if (ex.Obj.CompareTag("Item"))
        {
            pickObj.Remove(ex.Obj);
        }
        if ((ex.Obj.CompareTag("npc") || ex.Obj.CompareTag("TransferPoint")) && ex.Obj == talkObj)
        {
            // Only leaving the current target clears talkObj.
            talkObj = null;
        }
    }

    private void EnterTrigger(System.Object sender, System.EventArgs e)
    {
        GameObjectEventArgs ex = e as GameObjectEventArgs;

        if (ex.Obj.CompareTag("Item"))
        {
            ShowButtonF();
            pickObj.Add(ex.Obj);
        }
        if (ex.Obj.CompareTag("npc") || ex.Obj.CompareTag("TransferPoint"))
        {
           ShowButtonF();
            // The most recently entered npc or transfer point becomes the target and replaces any
            // earlier one.
            talkObj = ex.Obj;
        }
    }

    public void ShowButtonF()
    {
        buttonF.SetActive(true);
    }

    public void ShowButtonFOff()
    {
        buttonF.SetActive(false);
    }


    public void Update()
    {
       
        // Joystick input wins whenever either of its axes is nonzero; otherwise the move action
        // value stored in moveInput is used.
        if (variableJoystick.Vertical != 0 || variableJoystick.Horizontal != 0)
        {
            move.x = variableJoystick.Horizontal;
            move.y = variableJoystick.Vertical;
        }
        else
        {
            move.x = moveInput.x;
            move.y = moveInput.y;
        }

        // The F button is hidden only here, once both the talk target and the item list are empty,
        // so it stays visible until the next Update after the last exit.
        if(talkObj == null && pickObj.Count == 0)
        {
            ShowButtonFOff();
        }
    }

    public void Bag()
    {
        bagIsOpened = !bagIsOpened;
        bag.SetActive(bagIsOpened);
        // Control is off while the bag or the character menu is open.
        canControl = !bagIsOpened && !charaterMenuisOpen;
        UIManage.RefreshItem();
    }

    public void CharaterMenu()
    {
        charaterMenuisOpen = !charaterMenuisOpen;
        charaterMenu.SetActive(charaterMenuisOpen);
        // This uses the same rule as Bag, so toggling either menu recomputes control from both
        // flags: with the bag open, closing the character menu still leaves control off.
        canControl = !bagIsOpened && !charaterMenuisOpen;
    }


    public void Attack()
    {
        // SendMessage calls any method named Attack on the components of the Player object found
        // in Start.
        Charater.SendMessage("Attack");
    }

    public void Magic()
    {
        Charater.SendMessage("Magic");
    }

    public void TalkOn()
    {
        // When an npc and items are both nearby, one press raises Talk and Pick together, with
        // Talk first.
        if (talkObj != null)
        {
            _e.Obj = talkObj;
            Talk?.Invoke(gameObject, _e);
        }
        if (pickObj.Count != 0)
        {
            // Each list item is passed to the Pick handlers in turn by index through the shared
            // _e.
            for (int i = 0; i < pickObj.Count; i++)
            {
                _e.Obj = pickObj[i];
                Pick?.Invoke(gameObject, _e);
            }
        }
    }

    public void DialogueNext()
    {
        DialogueManager.instance.DialogueNext();
    }

    IEnumerator PickObject()
    {
        for (int i = 0; i < pickObj.Count; i++)
        {
            _e.Obj = pickObj[i];
            Pick?.Invoke(gameObject, _e);
        }
        yield return null;
    }
}
