/*
 * Runs an in-game clock from 0 to 23 and drives lighting from it. Each time the accumulated timer
 * reaches 1, time advances 0.05, the period is recomputed, the global Light2D intensity and
 * parameters 0, 1 and 4 of the Volume profile's first component are set, and the lightMaterials'
 * "_isLighting" value is switched. Morning and evening blend moringEveningSet and
 * moringEveningColor toward the day or night values. The instance is a persistent singleton that
 * subscribes to ScenceChangeManager.SenceChangeStart in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Rendering.Universal;
using UnityEngine.Experimental.Rendering.Universal;
public class TimeManager : MonoBehaviour
{
    public static TimeManager instanceTM;

    public Light2D gobalLight;

    [Range(0,23)]
    public float time = 12;

    public float timeSpeed = 1;
    public DayTime dayTime;

    public Volume m_Volume;
    public Bloom bloom;
    List<VolumeComponent> list = new List<VolumeComponent>();

    Vector2 bloomSet;

    //白天设置
    public Vector2 daySet;

    //夜晚设置
    public Vector2 nightSet;

    //早晚设置
    public Vector2 moringEveningSet;
    [ColorUsage(false, false)]
    public Color moringEveningColor;
    //地图材质灯光控制各关Material
    public Material[] lightMaterials;

    GameObject[] mapLights;

    //当前参数
    Vector2 meSet;
    Color meColor;

    /// <summary>
    /// Only the first instance survives and is kept across scene loads; later copies destroy their
    /// own GameObject.
    /// </summary>
    void Awake()
    {
        if (instanceTM == null)
        {
            instanceTM = this;
        }
        else if (instanceTM != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        gobalLight = GetComponent<Light2D>();

        m_Volume = GetComponent<Volume>();
        // ReflashTime indexes list[0] and its parameters by position, so the profile's first
        // component and its parameter order decide what gets changed.
        list = m_Volume.profile.components;

        //监听场景切换触发
        ScenceChangeManager.instanceSence.SenceChangeStart += scenceReload;
    }

    void scenceReload(object sender,System.EventArgs e)
    {
        
    }

    /// <summary>
    /// Sets the clock directly; light and material values update only on the next tick.
    /// </summary>
    public void TimeChange(float _time)
    {
        time = _time;
    }

    float timer;
    void FixedUpdate()
    {

        // The timer accumulates deltaTime times timeSpeed, so at timeSpeed 1 the clock ticks about
        // once per second and a full cycle takes roughly 460 ticks.
        if (timer >= 1)
        {
            if (time < 23)
            {
                time += 0.05f;
            }
            else 
            {
                // Once time reaches 23, the next tick wraps to 0 instead of going past 23.
                time = 0;
            }
            ReflashTime();
            LightSwitch();
            // Resetting to 0 drops any overshoot beyond 1 rather than carrying it over.
            timer = 0;
        }

        timer += Time.deltaTime * timeSpeed;
        
    }

    public void ReflashTime()
    {
        // The four ranges cover every value: 4 to 8 is morning, 8 to 16 day, 16 to 20 evening, and
        // 20 or above or below 4 night, which includes negative values passed to TimeChange.
        if (time >= 8 && time < 16)
            dayTime = DayTime.Day;
        if (time >= 4 && time < 8)
            dayTime = DayTime.Moring;
        if (time >= 16 && time < 20)
            dayTime = DayTime.Evening;
        if (time >= 20 || time < 4) 
            dayTime = DayTime.Night;
        switch (dayTime)
        {
            case DayTime.Day:
                gobalLight.intensity = 1;
                //白天设置
                list[0].parameters[0].SetValue(new FloatParameter(daySet.x));
                list[0].parameters[1].SetValue(new FloatParameter(daySet.y));
                list[0].parameters[4].SetValue(new ColorParameter(Color.white));
                break;
            case DayTime.Night:
                
                gobalLight.intensity = 0.5f;
                list[0].parameters[0].SetValue(new FloatParameter(nightSet.x));
                list[0].parameters[1].SetValue(new FloatParameter(nightSet.y));
                list[0].parameters[4].SetValue(new ColorParameter(Color.white));
                break;
            case DayTime.Moring:
                // Morning intensity rises with time: 0.5 at 4 and 0.875 at 7, reaching 1 only at
                // the day boundary.
                gobalLight.intensity = time/8;
                if (time < 6)
                {
                    // The lerp weight is the distance from 6 divided by 2: at 5 the result is
                    // halfway between moringEveningSet and nightSet, at 6 it is pure
                    // moringEveningSet, and at 4 or 8 it reaches night or day.
                    meSet = Vector2.Lerp(moringEveningSet, nightSet, Mathf.Abs((time - 6) / 2));
                }
                else
                {
                    meSet = Vector2.Lerp(moringEveningSet, daySet, Mathf.Abs((time - 6) / 2));
                }
                if (time < 5 || time > 7)
                {
                    // The colour weight is the distance from 6 minus 1, so the colour is pure
                    // moringEveningColor from 5 to 7 and fully white at 4 or 8; at 7.5 the weight
                    // is 0.5.
                    meColor = Vector4.Lerp(moringEveningColor, Color.white, Mathf.Abs(time - 6) - 1);
                }
                else
                {
                    meColor = moringEveningColor;
                }
               
                list[0].parameters[0].SetValue(new FloatParameter(meSet.x));
                list[0].parameters[1].SetValue(new FloatParameter(meSet.y));
                list[0].parameters[4].SetValue(new ColorParameter(meColor));
                break;
            case DayTime.Evening:
                if (time < 18)
                {
                    // Evening mirrors morning around 18: at 17 the settings are halfway between
                    // moringEveningSet and daySet, and at 19 halfway toward nightSet.
                    meSet = Vector2.Lerp(moringEveningSet, daySet, Mathf.Abs((time - 18) / 2));
                }
                else
                {
                    meSet = Vector2.Lerp(moringEveningSet, nightSet, Mathf.Abs((time - 18) / 2));
                }
                
                if (time < 17 || time > 19)
                {
                    meColor = Vector4.Lerp(moringEveningColor, Color.white, Mathf.Abs(time - 18) - 1);
                }
                else
                {
                    meColor = moringEveningColor;
                }
                // Evening intensity falls from 1 at 16 to 0.625 at 19, approaching the night value
                // of 0.5 at 20.
                gobalLight.intensity = 3 - time/8;
                list[0].parameters[0].SetValue(new FloatParameter(meSet.x));
                list[0].parameters[1].SetValue(new FloatParameter(meSet.y));
                list[0].parameters[4].SetValue(new ColorParameter(meColor));
                break;

        }
    }

    public void LightSwitch()
    {
        float lightVolume = 0f;
        // "_isLighting" is 1 before 7 and after 17 and 0 otherwise, and it is rewritten on every
        // tick, not only when it changes.
        if (time < 7 || time > 17)
        {
            lightVolume = 1;
        }
        else
        {
            lightVolume = 0;
        }
        
        StartCoroutine(LightFlash(lightVolume));
        
    }

    /// <summary>
    /// All material writes happen in the coroutine's first step, synchronously inside
    /// StartCoroutine.
    /// </summary>
    IEnumerator LightFlash(float lightVolume)
    {
        for (int i = 0; i < lightMaterials.Length; i++)
        {
            lightMaterials[i].SetFloat("_isLighting", lightVolume);
        }
        yield return null;
    }
    private void OnDestroy()
    {
        // Removes the handler so the scene-change manager no longer calls into this destroyed
        // instance.
        ScenceChangeManager.instanceSence.SenceChangeStart -= scenceReload;
    }
}
