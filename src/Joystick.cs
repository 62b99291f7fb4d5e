/*
 * Turns pointer events into a two-axis value. A press is handled as a drag. OnDrag divides the
 * pointer's offset from the background centre by half the background size, lets HandleInput adjust
 * it, then places the handle at input times radius. Release resets both. For example, with a 200
 * by 200 background, a pointer 150 right of centre gives 1.5, which is limited to (1, 0), and the
 * handle goes 100 right.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 屏幕摇杆的基类：输入为指针相对底盘中心的位置除以半径，长度不超过 1
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Zero on the axis that axisOptions leaves out.
    /// </summary>
    public float Horizontal { get { return axisOptions == AxisOptions.Vertical ? 0 : input.x; } }
    public float Vertical { get { return axisOptions == AxisOptions.Horizontal ? 0 : input.y; } }

    [SerializeField] protected RectTransform background = null;
    [SerializeField] private RectTransform handle = null;
    [SerializeField] private AxisOptions axisOptions = AxisOptions.Both;

    private RectTransform baseRect;
    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        baseRect = GetComponent<RectTransform>();
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        input = (eventData.position - (Vector2)background.position) / radius;
        // HandleInput runs before the handle is moved, so subclasses can change input or the
        // background first.
        HandleInput(input.magnitude, input.normalized, radius, eventData.pressEventCamera);
        handle.anchoredPosition = input * radius;
    }

    /// <summary>
    /// Keeps the input within length 1.
    /// </summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1)
        {
            input = normalised;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// The background's anchoredPosition that puts it at the screen point (an overlay canvas needs
    /// no camera).
    /// </summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        Vector2 localPoint;
        // Passing null as the camera matches an overlay canvas.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(baseRect, screenPosition, null, out localPoint);
        return localPoint;
    }
}
