/*
 * Adds background placement to Joystick. The non-Fixed types move the background to the press
 * point and show it, then hide it on release. Dynamic also pulls it along drags that go too far.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 可切换类型的摇杆：Fixed 底盘不动，Floating 出现在按下处，Dynamic 还会跟随超出阈值的拖动
/// </summary>
public class VariableJoystick : Joystick
{
    [SerializeField] private float moveThreshold = 1;
    [SerializeField] private JoystickType joystickType = JoystickType.Fixed;

    protected override void Start()
    {
        base.Start();
        // Only a Fixed background is visible before the first press.
        background.gameObject.SetActive(joystickType == JoystickType.Fixed);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (joystickType != JoystickType.Fixed)
        {
            // Placement happens before base.OnPointerDown, so the first drag reading is measured
            // from the new centre.
            background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
            background.gameObject.SetActive(true);
        }
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (joystickType != JoystickType.Fixed)
        {
            background.gameObject.SetActive(false);
        }
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (joystickType == JoystickType.Dynamic && magnitude > moveThreshold)
        {
            // With moveThreshold 1, radius (100, 100) and a drag of length 1.5 straight right, the
            // background moves 0.5 times 100, so 50 right, before the base limits input to length
            // 1.
            background.anchoredPosition += normalised * (magnitude - moveThreshold) * radius;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
