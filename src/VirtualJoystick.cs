/*
 * Turns presses and drags on a joystick background image into a direction vector whose length is
 * capped at 1, and moves the knob, the first child image, to match. A press is handled as a drag,
 * and a release zeroes the vector and recenters the knob. The direction is stored in the x and z
 * of inputVector, with y left at zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum JoystickType { Fixed, Floating, Dynamic }

public class VirtualJoystick : MonoBehaviour, IDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    private Image bgImg;  //摇杆的基盘
    private Image joystickImg; //摇杆（摇杆中间的那个）

    public Vector3 inputVector;  //这里创建出向量

    // Start is called before the first frame update
    void Start()
    {
        bgImg = GetComponent<Image>();  //这里的作用是直接引用该物体下的img
        joystickImg = transform.GetChild(0).GetComponent<Image>();
    }

    //这三个是继承了数据接口接口(IDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler)的函数

    public virtual void OnPointerDown(PointerEventData ped)  //按下去
    {
        OnDrag(ped);
    }
    public virtual void OnPointerUp(PointerEventData ped)  //松开，让摇杆归位
    {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = inputVector;
    }
    public virtual void OnDrag(PointerEventData ped)  //拖动，然后进行方位判断并加以限制
    {
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            // Divides the local point by the background size, then scales it by 2 and shifts it: x
            // + 1, y − 1. This centres the range at zero when the pivot sits at the bottom-right
            // corner. With a 200×200 background, (−100, 100) becomes (−0.5, 0.5), then (0, 0).
            pos.x = pos.x / bgImg.rectTransform.sizeDelta.x;
            pos.y = pos.y / bgImg.rectTransform.sizeDelta.y;

            pos.x = (pos.x * 2) + 1;
            pos.y = (pos.y * 2) - 1;
            inputVector = new Vector3(pos.x, 0, pos.y);
            // A point outside the unit circle is normalized: (1, 0, 1), of length 1.41, becomes
            // about (0.71, 0, 0.71).
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            // The knob moves at most a third of the background size away from its anchor.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 3), inputVector.z * (bgImg.rectTransform.sizeDelta.y / 3), 0);
        }
    }
}
