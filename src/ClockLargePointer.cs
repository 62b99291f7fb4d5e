/*
 * Drag handler for the clock's large pointer: while dragging, the parent Animator's SpeedUp flag
 * is true, and each drag event turns the pointer toward the cursor, measured from the screen
 * centre, and stores the matching hour in timeChange, which Clock reads.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ClockLargePointer : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public RectTransform rect;
    public RectTransform parentRect;
    public Vector2 move;
    public float timeChange;
    private Animator ani;

    // Start is called before the first frame update
    void Start()
    {
        rect = GetComponent<RectTransform>();
        parentRect = GetComponentInParent<RectTransform>();
        ani = GetComponentInParent<Animator>();
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        ani.SetBool("SpeedUp", true);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // z is in -180..180 and each 15 degrees is one hour; negative angles wrap by adding 24.
        // Cursor straight below centre gives z 0, time 0; left of centre gives z 90, time 6; right
        // of centre gives z -90, time 18.
        Vector3 v = new Vector2(Screen.width / 2, Screen.height / 2) - eventData.position;
        float z = Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg;
        rect.localEulerAngles = new Vector3(0f, 0f, -z);
        if (z>=0f)
        {
            timeChange = z / 15;
        }
        if (z < 0f)
        {
            timeChange = 24 + z / 15;
        }
  
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ani.SetBool("SpeedUp", false);
    }
}
