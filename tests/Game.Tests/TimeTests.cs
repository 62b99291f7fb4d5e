/*
 * Tests the game clock in TimeManager: the hour advancing and wrapping, hour ranges mapping to
 * DayTime, and the global light and Bloom settings blending between them. It also tests the Clock
 * UI, which sets a new hour by dragging a pointer. Time is shorthand for the singleton, and Bloom
 * is the first component of that object's Volume profile. The constructor calls World.Start, so
 * each test starts from a fresh world.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

public class TimeTests
{
    public TimeTests() => World.Start();

    static TimeManager Time => TimeManager.instanceTM;

    static Bloom Bloom => (Bloom)Time.GetComponent<Volume>().profile.components[0];

    [Fact]
    public void TimeRunsWrapsAtTwentyThreeAndTheLightsFollowTheHour()
    {
        // LightSwitch and HideInDay on the lamp are what turn its light on and fade its sprite
        // with the hour.
        GameObject lamp = Scenes.Make("Lamp", null, 20, 20, typeof(Light2D), typeof(LightSwitch), typeof(SpriteRenderer), typeof(HideInDay));
        Time.time = 23;
        // Fifty-five frames add 0.05 hours, as the noon case shows (12 → 12.05). From 23 the hour
        // wraps to 0 instead, which falls in Night.
        Engine.Step(55);
        Assert.Equal(0, Time.time);
        Assert.Equal(DayTime.Night, Time.dayTime);
        // At night the global light is 0.5, Bloom intensity is 2, the shared lamp material's
        // _isLighting is 1 and lamps are lit.
        Assert.Equal(0.5f, Time.gobalLight.intensity);
        Assert.Equal(2f, Bloom.intensity.value);
        Assert.Equal(1, Scenes.lampMaterial.GetFloat("_isLighting"));
        Assert.True(lamp.GetComponent<Light2D>().enabled);
        Assert.Equal(1, lamp.GetComponent<SpriteRenderer>().color.a);

        Time.time = 12;
        Engine.Step(55);
        Assert.Equal(12.05f, Time.time, 3);
        Assert.Equal(DayTime.Day, Time.dayTime);
        Assert.Equal(0, Scenes.lampMaterial.GetFloat("_isLighting"));
        Assert.False(lamp.GetComponent<Light2D>().enabled);
        Assert.Equal(0, lamp.GetComponent<SpriteRenderer>().color.a);
    }

    /// <summary>
    /// At 4 and 20 the night values hold, and at 8 and 16 the day values hold. At 6 and 18 every
    /// value is halfway, for example light 0.75 between 0.5 and 1, and the Bloom tint takes
    /// moringEveningColor.
    /// </summary>
    [Theory]
    [InlineData(4f, DayTime.Moring, 0.5f, 0.5f, 2f, false)]
    [InlineData(6f, DayTime.Moring, 0.75f, 0.8f, 1.2f, true)]
    [InlineData(8f, DayTime.Day, 1f, 1f, 0.5f, false)]
    [InlineData(16f, DayTime.Evening, 1f, 1f, 0.5f, false)]
    [InlineData(18f, DayTime.Evening, 0.75f, 0.8f, 1.2f, true)]
    [InlineData(20f, DayTime.Night, 0.5f, 0.5f, 2f, false)]
    public void HourRangesAndTheirBlendEnds(float hour, DayTime dayTime, float light, float threshold, float intensity, bool tinted)
    {
        Time.time = hour;
        // ReflashTime recomputes the state from time without running a frame.
        Time.ReflashTime();
        Assert.Equal(dayTime, Time.dayTime);
        Assert.Equal(light, Time.gobalLight.intensity, 3);
        Assert.Equal(threshold, Bloom.threshold.value, 3);
        Assert.Equal(intensity, Bloom.intensity.value, 3);
        Assert.Equal(tinted ? Time.moringEveningColor.g : 1f, Bloom.tint.value.g, 3);
    }

    static Clock NewClock()
    {
        // The clock is centred at (960, 540), and drag positions are read relative to that point.
        GameObject go = Scenes.Make("Clock", null, 960, 540, typeof(RectTransform), typeof(Animator), typeof(Clock));
        Clock clock = go.GetComponent<Clock>();
        clock.clockUI = Scenes.Make("ClockUI", go.transform, 0, 0);
        // clockUI starts hidden, and ClockOpen shows it.
        clock.clockUI.SetActive(false);
        clock.littlePointer = (RectTransform)Scenes.Make("Little", go.transform, 0, 0, typeof(RectTransform)).transform;
        clock.largePointerGO = Scenes.Make("Large", go.transform, 0, 0, typeof(RectTransform), typeof(ClockLargePointer));
        clock.timeNow = Scenes.Make("Now", go.transform, 0, 0, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        clock.timeChanged = Scenes.Make("Target", go.transform, 0, 0, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        Engine.Step();
        return clock;
    }

    [Fact]
    public void ClockShowsTheTimeAndTheDraggedTargetBecomesTheTime()
    {
        Clock clock = NewClock();
        ClockLargePointer pointer = clock.largePointerGO.GetComponent<ClockLargePointer>();
        Time.time = 9.5f;
        clock.ClockOpen();
        Assert.True(clock.clockUI.activeSelf);
        // 9.5 is shown as 9:30.
        Assert.Equal("当前时间:9:30", clock.timeNow.text);
        // Worked: 360 degrees over 24 hours is 15 degrees per hour, and 9.5 × 15 = 142.5, turned
        // negative. Unity gives the angle in 0 to 360, so 360 is subtracted.
        Assert.Equal(-142.5f, clock.littlePointer.localEulerAngles.z - 360, 2);
        pointer.OnBeginDrag(new PointerEventData());
        Assert.True(clock.GetComponent<Animator>().GetBool("SpeedUp"));
        // Dragging straight right of the centre picks 18; the target text shows minutes without
        // padding, as "18:0".
        pointer.OnDrag(new PointerEventData { position = new Vector2(1500, 540) });
        Engine.Step();
        Assert.Equal("目标时间:18:0", clock.timeChanged.text);
        // TimeChange copies the dragged target into the clock's time.
        clock.TimeChange();
        Assert.Equal(18f, Time.time);
    }

    /// <summary>
    /// The dial puts 0 at the bottom, 6 on the left, 12 at the top and 18 on the right: a full 24
    /// hours going clockwise.
    /// </summary>
    [Theory]
    [InlineData(960, 1000, 12f)]
    [InlineData(960, 100, 0f)]
    [InlineData(400, 540, 6f)]
    [InlineData(1500, 540, 18f)]
    public void ClockDragAtTheTopBottomAndSides(float x, float y, float hour)
    {
        ClockLargePointer pointer = NewClock().largePointerGO.GetComponent<ClockLargePointer>();
        pointer.OnDrag(new PointerEventData { position = new Vector2(x, y) });
        Assert.Equal(hour, pointer.timeChange, 3);
    }
}
