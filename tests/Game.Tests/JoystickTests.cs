/*
 * Tests the on-screen stick components by building a stick, sending it pointer events at screen
 * coordinates and reading its axis values and where its handle and background end up. The
 * constructor calls World.Reset, so static singletons left by other tests are cleared. The Stick
 * helper keeps the root inactive while it sets private fields through Engine.SetField, then
 * activates it and runs one frame so the component starts fully wired. The last two tests connect
 * a stick to the Rigidbody example and to GameManager's move input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class JoystickTests
{
    public JoystickTests() => World.Reset();

    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    /// <summary>A stick at (200, 200) whose background has a radius of 50.</summary>
    static T Stick<T>(AxisOptions axis = AxisOptions.Both, JoystickType type = JoystickType.Fixed) where T : Joystick
    {
        // The root's centre, (200, 200), is the point every pointer position below is measured
        // from.
        GameObject root = Scenes.Make("Stick", null, 200, 200, typeof(RectTransform));
        // Unity does not run Awake on an inactive object, so the component sets itself up only
        // after background and handle are assigned at activation.
        root.SetActive(false);
        GameObject background = Scenes.Make("Background", root.transform, 0, 0, typeof(RectTransform));
        ((RectTransform)background.transform).sizeDelta = new Vector2(100, 100);
        T stick = root.AddComponent<T>();
        Engine.SetField(stick, "background", background.transform);
        Engine.SetField(stick, "handle", Scenes.Make("Handle", background.transform, 0, 0, typeof(RectTransform)).transform);
        Engine.SetField(stick, "axisOptions", axis);
        // Only VariableJoystick gets a joystickType; the other kinds keep the behaviour of their
        // own class.
        if (stick is VariableJoystick) Engine.SetField(stick, "joystickType", type);
        root.SetActive(true);
        Engine.Step();
        return stick;
    }

    static Transform Background(Joystick stick) => stick.transform.GetChild(0);

    [Fact]
    public void FixedStickGivesTheDragCutToLengthOneAndKeptToItsAxis()
    {
        FixedJoystick stick = Stick<FixedJoystick>();
        // Worked: the press at (230, 240) is offset (30, 40) from the centre, and dividing by the
        // radius 50 gives (0.6, 0.8), which already has length 1.
        stick.OnPointerDown(At(230, 240));
        Assert.Equal(0.6f, stick.Horizontal, 3);
        Assert.Equal(0.8f, stick.Vertical, 3);
        // The drag is offset (200, 0), four radii out, so the input is cut to length 1: Horizontal
        // becomes 1 and the handle sits on the rim, 50 right of centre.
        stick.OnDrag(At(400, 200));
        Assert.Equal(1f, stick.Horizontal, 3);
        Assert.Equal(new Vector2(50, 0), ((RectTransform)Background(stick).GetChild(0)).anchoredPosition);
        // Releasing sets the input back to zero.
        stick.OnPointerUp(At(400, 200));
        Assert.Equal(0f, stick.Horizontal);

        // With AxisOptions.Horizontal, the same press keeps x at 0.6 and drops the vertical part.
        FixedJoystick horizontal = Stick<FixedJoystick>(AxisOptions.Horizontal);
        horizontal.OnPointerDown(At(230, 240));
        Assert.Equal(0.6f, horizontal.Horizontal, 3);
        Assert.Equal(0f, horizontal.Vertical);
    }

    [Fact]
    public void FloatingStickShowsItsBackgroundAtTheTouchUntilRelease()
    {
        FloatingJoystick stick = Stick<FloatingJoystick>();
        // A floating stick hides its background until it is touched.
        Assert.False(Background(stick).gameObject.activeSelf);
        stick.OnPointerDown(At(400, 300));
        Assert.True(Background(stick).gameObject.activeSelf);
        // The background jumps to the touch point.
        Assert.Equal(new Vector2(400, 300), (Vector2)Background(stick).position);
        stick.OnPointerUp(At(400, 300));
        Assert.False(Background(stick).gameObject.activeSelf);
    }

    [Fact]
    public void DynamicStickBackgroundFollowsPastTheThreshold()
    {
        DynamicJoystick stick = Stick<DynamicJoystick>();
        stick.OnPointerDown(At(400, 300));
        // The drag is 150 right of the touch, so the background is pulled after it until it sits
        // one radius behind: 550 − 50 = 500, with Horizontal still 1.
        stick.OnDrag(At(550, 300));
        Assert.Equal(new Vector2(500, 300), (Vector2)Background(stick).position);
        Assert.Equal(1f, stick.Horizontal, 3);
    }

    [Fact]
    public void VariableStickTakesTheBehaviourOfItsType()
    {
        // Set to Dynamic, the variable stick should both hide its background like a floating stick
        // and drag it along like a dynamic one.
        VariableJoystick stick = Stick<VariableJoystick>(type: JoystickType.Dynamic);
        Assert.False(Background(stick).gameObject.activeSelf);
        stick.OnPointerDown(At(400, 300));
        Assert.True(Background(stick).gameObject.activeSelf);
        stick.OnDrag(At(550, 300));
        Assert.Equal(new Vector2(500, 300), (Vector2)Background(stick).position);
        stick.OnPointerUp(At(550, 300));
        Assert.False(Background(stick).gameObject.activeSelf);
    }

    [Fact]
    public void VirtualJoystickReadsTheDragAndResetsOnRelease()
    {
        // The 100 by 100 image at the origin acts as the pad, and its child image Knob is the part
        // that moves.
        GameObject root = Scenes.Make("Virtual", null, 0, 0, typeof(RectTransform), typeof(Image));
        ((RectTransform)root.transform).sizeDelta = new Vector2(100, 100);
        Scenes.Make("Knob", root.transform, 0, 0, typeof(RectTransform), typeof(Image));
        VirtualJoystick stick = root.AddComponent<VirtualJoystick>();
        Engine.Step();
        // This stick reports on x and z, so the vertical part of the press shows up in
        // inputVector.z, not in y.
        stick.OnPointerDown(At(-25, 75));
        Assert.Equal(0.5f, stick.inputVector.x, 3);
        Assert.Equal(0.5f, stick.inputVector.z, 3);
        // Releasing clears the vector and puts the knob back at the pad's centre.
        stick.OnPointerUp(At(-25, 75));
        Assert.Equal(0f, stick.inputVector.magnitude);
        Assert.Equal(Vector2.zero, ((RectTransform)root.transform.GetChild(0)).anchoredPosition);
    }

    [Fact]
    public void ExamplePushesItsRigidbodyWithTheStick()
    {
        VariableJoystick stick = Stick<VariableJoystick>();
        GameObject ball = Scenes.Make("Ball", null, 0, 0, typeof(Rigidbody));
        // The ball stays inactive while its public fields are set, so the example starts with
        // speed, stick and body in place.
        ball.SetActive(false);
        JoystickPlayerExample example = ball.AddComponent<JoystickPlayerExample>();
        example.speed = 10;
        example.variableJoystick = stick;
        example.rb = ball.GetComponent<Rigidbody>();
        ball.SetActive(true);
        // The press is 100 to the right of the stick's centre, two radii out, so the input is cut
        // to full right; two frames run before the velocity is read.
        stick.OnPointerDown(At(300, 200));
        Engine.Step(2);
        Assert.Equal(0.4f, example.rb.velocity.x, 3);
    }

    [Fact]
    public void OnScreenStickWinsOverTheMoveKey()
    {
        // Scenes.Start builds the full game, so GameManager and its own variableJoystick exist.
        Scenes.Start();
        World.Keys.Move.Press(new Vector2(1, 0));
        Engine.Step();
        Assert.Equal(new Vector2(1, 0), GameManager.instanceGM.move);
        // With the move key still held, pressing the on-screen stick makes move follow the stick's
        // direction instead of the key's.
        GameManager.instanceGM.variableJoystick.OnPointerDown(At(200, 300));
        Engine.Step();
        Assert.Equal(new Vector2(0, 1), GameManager.instanceGM.move);
    }
}
