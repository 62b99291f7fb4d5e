/*
 * Pickable world object: Start subscribes to PlayerTrigger's enter and exit events to switch an
 * outline and to GameManager's Pick event to pick the object up, and OnDestroy removes all three.
 * These events reach every instance, so each handler acts only when the event argument's Obj is
 * this gameObject. A chest only plays its open animation; anything else goes through AddNewItem,
 * which files the item by Objtype, raises its held count, refreshes the UI, destroys this object
 * and activates 触发剧情 if set.
 */
using UnityEngine;

public class ItemOnWorld : MonoBehaviour
{

    public Item thisItem;
    public bool 是宝箱;
    private Animator ani;
    [SerializeField]
    private Inventory playerInventory;
    [SerializeField]
    private  Inventory playerCookInventory;
    [SerializeField]
    private Inventory playerWeaponInventory;
    public GameObject 触发剧情;
    //hud中的道具
    public bool isEntered;

    private Renderer ren;
    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
        ren = GetComponent<Renderer>();
        // Reading material gives this renderer its own material instance, so the outline flag
        // affects only this object.
        ren.material.SetFloat("_isSelected", 0);
        // The three singletons must already exist when Start runs.
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger += OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger += OutLineOff;
        GameManager.instanceGM.Pick += Pick;

    }

    void FixedUpdate()
    {
    }
    public void Pick(object sender,System.EventArgs e)
    {
        // e must be a GameObjectEventArgs; the comparison filters out pickups meant for other
        // objects.
        if ((e as GameObjectEventArgs).Obj == this.gameObject)
        {
            //如果碰撞的是宝箱
            if (是宝箱)
            {
                // A chest adds nothing and is not destroyed here.
                ani.SetBool("open", true);
            }
            else
            {
                AddNewItem();
                
            }
            
        }
     }
    public void AddNewItem()
    {
        // Three separate checks; an Objtype matching none of them adds nothing, but the object is
        // still destroyed below.
        if (thisItem.Objtype == ItemType.item)
        {
            // Each Item asset appears once in the list and repeats only raise itemHeld: picking
            // the same item twice leaves one entry and adds 2 to itemHeld.
            if (!playerInventory.itemList.Contains(thisItem))
            {
                playerInventory.itemList.Add(thisItem);
                thisItem.itemHeld += 1;
            }
            else
            {
                thisItem.itemHeld += 1;
            }
            UIManage.RefreshItem();

            UIManage.ShowGet(thisItem);
        }
        if (thisItem.Objtype == ItemType.cookitem)
        {
            if (!playerCookInventory.itemList.Contains(thisItem))
            {
                playerCookInventory.itemList.Add(thisItem);
                thisItem.itemHeld += 1;
            }
            else
            {
                thisItem.itemHeld += 1;
            }
            UIManage.RefreshItem();

            UIManage.ShowGet(thisItem);
        }
        if (thisItem.Objtype == ItemType.weapon)
        {
            if (!playerWeaponInventory.itemList.Contains(thisItem))
            {
                playerWeaponInventory.itemList.Add(thisItem);
                thisItem.itemHeld += 1;
            }
            else
            {
                thisItem.itemHeld += 1;
            }
            UIManage.RefreshItem();
            UIManage.ShowGet(thisItem);
        }
        // Destroy takes effect at the end of the frame, so the story trigger below still runs;
        // OnDestroy then unsubscribes.
        Destroy(gameObject);
        if (触发剧情 != null)
        {
            触发剧情.SetActive(true);
        }

    }

    /// <summary>
    /// Sets the shader's _isSelected to 1 when the player's trigger enters this object; OutLineOff
    /// sets it back to 0.
    /// </summary>
    public void OutLineOn(object sender, System.EventArgs e)
    {
        if((e as GameObjectEventArgs).Obj==this.gameObject)
        {
            ren.material.SetFloat("_isSelected", 1);
        }
    }
    public void OutLineOff(object sender, System.EventArgs e)
    {
        if ((e as GameObjectEventArgs).Obj == this.gameObject)
        {
            ren.material.SetFloat("_isSelected", 0);
        }
    }

    /// <summary>
    /// Unsubscribing keeps the singletons' events from calling handlers on a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        GameManager.instanceGM.Pick -= Pick;
        PlayerTrigger.InstancePlayerTrigger.PlayerEnterTrigger -= OutLineOn;
        PlayerTrigger.InstancePlayerTrigger.PlayerExitTrigger -= OutLineOff;
    }
}
