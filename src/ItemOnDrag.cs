/*
 * Drag handlers for an item icon: on begin it is reparented to its grandparent and follows the
 * cursor, on end it snaps back to originalParent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemOnDrag : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    public Transform originalParent;
    //放上去的地方的事物的名字
    public string foodID;
    public Item dragItem;
    public Slot parent1;
    private void Start()
    {
        // Copies the ID and item from the Slot assigned in parent1, so parent1 must be set before
        // Start.
        foodID = parent1.slotID;
        dragItem = parent1.slotItem;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        transform.SetParent(transform.parent.parent);
        transform.position = eventData.position;
        // Turning off raycast blocking lets whatever lies under the dragged icon receive the
        // pointer events.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // originalParent is never assigned here, so it has to be set in the inspector or by other
        // code before a drag ends.
        transform.SetParent(originalParent);
        transform.position = originalParent.position;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
    }
}
