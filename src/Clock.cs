/*
 * Clock UI: ClockOpen reads TimeManager's time, turns both pointers to it and shows it as current
 * and target time, Update keeps the target text in step with the dragged large pointer, and
 * TimeChange writes that target back to TimeManager. Angles use one full clockwise turn per 24
 * hours: time 13.5 gives -202.5 degrees and the text 13:30. Minutes are not zero-padded, so 8.25
 * shows as 8:15.
 */
using UnityEngine;
using TMPro;

public class Clock : MonoBehaviour
{
    public GameObject clockUI;
    public RectTransform littlePointer;
    public GameObject largePointerGO;
    private RectTransform largePointer;
    private ClockLargePointer clockLargePointer;

    public TextMeshProUGUI timeNow;
    public TextMeshProUGUI timeChanged;

    // Start is called before the first frame update
    void Start()
    {
        // ClockOpen and Update depend on these cached references, so ClockOpen must not run before
        // Start.
        largePointer = largePointerGO.GetComponent< RectTransform >();
        clockLargePointer = largePointerGO.GetComponent<ClockLargePointer>();
    }
    private void OnEnable()
    {
        
    }
    /// <summary>
    /// 打开时钟时，根据读取的时间显示出时钟位置
    /// </summary>
    public void ClockOpen()
    {
        // Seeds the dragged value with the current time so the target text starts equal to the
        // current time instead of an earlier drag's value.
        clockLargePointer.timeChange = TimeManager.instanceTM.time;
        float eulerAngle = TimeManager.instanceTM.time / 24f * (-360);
        littlePointer.localEulerAngles = new Vector3(0f, 0f, eulerAngle);
        largePointer.localEulerAngles = new Vector3(0f, 0f, eulerAngle);
        float hour = Mathf.Floor(TimeManager.instanceTM.time);
        float minute = Mathf.Floor((TimeManager.instanceTM.time-hour)*60);
        timeNow.text = "当前时间:"+hour + ":"+ minute;
        timeChanged.text = "目标时间:"+hour + ":"+ minute;
        clockUI.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        float hour = Mathf.Floor(clockLargePointer.timeChange);
        float minute = Mathf.Floor((clockLargePointer.timeChange - hour) * 60);
       
        timeChanged.text = "目标时间:" + hour + ":" + minute;
    }
    /// <summary>
    /// 时间置为决定的值,动画事件
    /// </summary>
    public void TimeChange()
    {
        TimeManager.instanceTM.time = clockLargePointer.timeChange;
    }

}
