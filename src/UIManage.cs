/*
 * Runs the persistent UI singleton: the inventory grid, item info panel, pooled pop-ups for
 * picked-up items and NPC chatter, the area name banner and the teleport panel. Static methods
 * reach the single instance through instanceUI, so callers need no reference. The grid is rebuilt
 * from whichever inventory ActiveBag selects by destroying old slots and creating one per list
 * entry. Both pop-up kinds are queues of inactive objects, filled in batches of eight on enable
 * and grown by another batch when empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// ShowGet plays its pickup sound through this AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class UIManage : MonoBehaviour
{
    public static UIManage instanceUI;

    [Header("背包显示")]
    public Inventory Bag;//调用背包
    public Inventory cookBag;//调用料理背包
    public Inventory WeapomBag;//调用武器背包
    public Inventory ImportantBag;//调用重要物品背包

    public GameObject slotGrid;//显示物品的清单格
    public Slot slotPrefab;//物品预制体
    //物品介绍UI
    public GameObject 获取物品UI底板;
    public GameObject 小对话框UI底板;
    [SerializeField]
    private ShowGetUI getItemUiPrefab;
    [SerializeField]
    private LittleText littleTextPrefab;
    /// <summary>
    /// Inactive pop-ups waiting for reuse. A shown one stays out of its queue until passed back to
    /// its ReturnPool method.
    /// </summary>
    Queue<ShowGetUI> showGet = new Queue<ShowGetUI>();
    Queue<LittleText> littleText = new Queue<LittleText>();

    public Slot cookSlotPrefab;
    public Button useButton; //道具使用

    //当前UI页面
    public BagType ActiveBag;
    /// <summary>
    /// Selects which inventory RefreshItem draws into the grid: Bag, cookBag or WeapomBag.
    /// </summary>
    public enum BagType
    {
        item, cook, weapon
    }

    [SerializeField]
    private TextMeshProUGUI itemN;
    [SerializeField]
    private TextMeshProUGUI itemInfo;
    [SerializeField]
    private TextMeshProUGUI getItem;
    [SerializeField]
    private TextMeshProUGUI npcLittleText;
    [SerializeField]
    private GameObject 地名提示;
    [SerializeField]
    private TextMeshProUGUI 地名提示文字;

    public AudioClip pressClip;
    AudioSource audioSource;

    /// <summary>
    /// The first instance becomes the shared one and persists across scene loads; any later copy
    /// destroys its own object.
    /// </summary>
    private void Awake()
    {
        if (instanceUI == null)
        {
            instanceUI = this;
        }
        else
        {
            if (instanceUI != this)
            {
                Destroy(this.gameObject);
            }
        }
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Runs on every enable. Each time, it rebuilds the grid, clears the info panel and adds eight
    /// more objects to each pop-up pool. Awake has already set instanceUI when this runs.
    /// </summary>
    public void OnEnable()
    {
        RefreshItem();
        instanceUI.itemInfo.text = "";
        instanceUI.itemN.text = "";
        // Disabling the Button component leaves it visible but unresponsive until UpdateItemInfo
        // receives an item that can be used.
        useButton.enabled = false;
        ShowGetPool();
        LittleTextPool();
        地名提示.SetActive(false);
    }
    /// <summary>
    /// Fills the info panel for one item; itemCanuse decides whether the use button responds.
    /// </summary>
    public static void UpdateItemInfo(string itemNa, string itemDescription, bool itemCanuse)
    {
        instanceUI.itemInfo.text = itemDescription;
        instanceUI.itemN.text = itemNa;
        instanceUI.useButton.enabled = itemCanuse;
    }
    //刷新控制
    public static void CreateNewItem(Item item)
    {
        Slot newItem = Instantiate(instanceUI.slotPrefab,
            instanceUI.slotGrid.transform.position, Quaternion.identity, instanceUI.slotGrid.transform.parent);
        // Moving the slot under slotGrid lets RefreshItem's child loop find and remove it on the
        // next rebuild.
        newItem.gameObject.transform.SetParent(instanceUI.slotGrid.transform);
        newItem.slotItem = item;
        newItem.slotImage.sprite = item.itemImage;
        newItem.slotNumber.text = item.itemHeld.ToString();
        // slotID is taken from cookID for every bag type, not only for cooking items.
        newItem.slotID = item.cookID;
    }
    public static void RefreshItem()
    {
        if (instanceUI.ActiveBag == BagType.item)
        {
            // Destroy takes effect at the end of the frame, so childCount stays constant here and
            // index i reaches every old slot. With 5 slots, for example, all 5 are queued for
            // removal before the new ones are added.
            for (int i = 0; i < instanceUI.slotGrid.transform.childCount; i++)
            {
                if (instanceUI.slotGrid.transform.childCount == 0)
                {
                    break;
                }
                Destroy(instanceUI.slotGrid.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < instanceUI.Bag.itemList.Count; i++)
            {
                // One slot per list entry, in list order; an empty list leaves the grid empty.
                CreateNewItem(instanceUI.Bag.itemList[i]);
            }
        }
        if (instanceUI.ActiveBag == BagType.cook)
        {
            for (int i = 0; i < instanceUI.slotGrid.transform.childCount; i++)
            {
                if (instanceUI.slotGrid.transform.childCount == 0)
                {
                    break;
                }
                Destroy(instanceUI.slotGrid.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < instanceUI.cookBag.itemList.Count; i++)
            {
                CreateNewItem(instanceUI.cookBag.itemList[i]);
            }
        }
        if(instanceUI.ActiveBag == BagType.weapon)
        {
            for (int i = 0; i < instanceUI.slotGrid.transform.childCount; i++)
            {
                if (instanceUI.slotGrid.transform.childCount == 0)
                {
                    break;
                }
                Destroy(instanceUI.slotGrid.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < instanceUI.WeapomBag.itemList.Count; i++)
            {
                CreateNewItem(instanceUI.WeapomBag.itemList[i]);
            }
        }

    }

    public void BagTurntoWeaponBag()
    {
        // Switching tabs sets the shared ActiveBag and redraws the grid at once.
        instanceUI.ActiveBag = BagType.weapon;
        RefreshItem();
    }
    public void BagTurntoItemBag()
    {
        instanceUI.ActiveBag = BagType.item;
        RefreshItem();
    }
    public void BagTurntoCookBag()
    {
        instanceUI.ActiveBag = BagType.cook;
        RefreshItem();
    }
    public void LittleTextPool()
    {
        // Each call adds eight inactive chatter bubbles under 小对话框UI底板. It runs on every enable
        // and whenever the queue runs dry, so the pool only grows.
        for (int i = 0; i < 8; i++)
        {
            LittleText littleText = Instantiate(littleTextPrefab,
            小对话框UI底板.transform.position, Quaternion.identity, 小对话框UI底板.transform.parent);
            littleText.transform.SetParent(小对话框UI底板.transform);
            LittleTextReturnPool(littleText);
        }
    }
    public static void LittleTextReturnPool(LittleText _littleText)
    {
        // Deactivating before queuing keeps every pooled bubble hidden.
        _littleText.gameObject.SetActive(false);
        instanceUI.littleText.Enqueue(_littleText);
    }
    public static void ShowText(LittleTextNpc _littleTextNpc)
    {
        // An empty pool grows by another batch rather than failing.
        if (instanceUI.littleText.Count == 0)
        {
            instanceUI.LittleTextPool();
        }
        // After any refill the queue holds at least eight, so Dequeue never finds it empty.
        LittleText littleText = instanceUI.littleText.Dequeue();
        littleText.npc = _littleTextNpc.gameObject;
        littleText.ltString = _littleTextNpc.npcText;
        // The NPC and its text are assigned before activation, so the bubble is configured by the
        // time it becomes active.
        littleText.gameObject.SetActive(true);
    }


    
    public void ShowGetPool()
    {
        // Uses the same batch-of-eight pool for pickup pop-ups, placed under 获取物品UI底板.
        for (int i = 0; i < 8; i++)
        {
            ShowGetUI showGetUI = Instantiate(getItemUiPrefab,
            获取物品UI底板.transform.position, Quaternion.identity, 获取物品UI底板.transform.parent);
            showGetUI.transform.SetParent(获取物品UI底板.transform);
            ShowGetReturnPool(showGetUI);
        }
    }
    public static void ShowGetReturnPool(ShowGetUI showGetUI)
    {
        showGetUI.showGetSelf.SetActive(false);
        instanceUI.showGet.Enqueue(showGetUI);
    }
    public static void ShowGet(Item item)
    {
        // audioSource is assigned in Start, so this must not run before Start. Volume is reset to
        // full for each pickup sound.
        instanceUI.audioSource.volume = 1f;
        instanceUI.audioSource.PlayOneShot(instanceUI.pressClip);

        // An empty pool grows by another batch rather than failing.
        if (instanceUI.showGet.Count == 0)
        {
            instanceUI.ShowGetPool();
        }
        ShowGetUI showGetUI = instanceUI.showGet.Dequeue();
        showGetUI.showGetText.text = item.itemName;
        // Shows only the item name. The pop-up stays out of the queue until ShowGetReturnPool
        // receives it.
        showGetUI.showGetSelf.SetActive(true);

    }

    public static void ShowAreaName(string areaName)
    {
        // Only switches the banner on; OnEnable is what hides it again.
        instanceUI.地名提示.SetActive(true);
        instanceUI.地名提示文字.text = areaName;
    }

    //传送系统
    public GameObject transferPlane;
    public TransferButton tranButtonPrefab;
    [Header("传送点列表")]
    public TransferPointInv transferInv;
    public void ShowTransferPlane()
    {
        // Old buttons are only queued for destruction and linger until the frame ends while the
        // new ones are added.
        ReFlashTransferPlane();
        for (int i = 0; i < transferInv.transP.Count; i++)
        {
            TransferButton button = Instantiate(tranButtonPrefab, transferPlane.transform.position, Quaternion.identity, transferPlane.transform);
            // Creates one button per known teleport point, in transferInv order, each carrying the
            // scene and point name it will pass on.
            button.GetScenceInfo(transferInv.transP[i].scenceName, transferInv.transP[i].tpName);
            
        }

    }
    public void ReFlashTransferPlane()
    {
        // TransferButton also calls this before travelling, so the panel empties itself, including
        // the clicked button.
        for (int i = 0; i < transferPlane.transform.childCount; i++)
        {
            if (transferPlane.transform.childCount == 0)
            {
                break;
            }
            Destroy(transferPlane.transform.GetChild(i).gameObject);
        }
    }
}
